/*
 * Links the local player's account to a platform login through the framework comms service, and
 * reports the result through three public callbacks. GetBaseComparison asks the server which
 * accounts are involved. Its reply is parsed into AccountBaseData rows, stored, and handed to
 * OnBaseComparisonReceived. StartAccountLinking sends a user id to keep along with the same
 * platform and auth details, and reports through OnAccountLinkComplete. Both requests finish
 * asynchronously in private handlers, so callers must assign the callbacks before making a
 * request. Every failure is also reported to OnError with a bracketed key and a readable message.
 */
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Utils;
using Game;
using Game.Comms.Framework;
using Game.Entity;
using MiniJSON;

using System.Collections.Generic;


public class AccountLinkingController : Lib.Core.Process.Disposable
{
    private static Logger log = Log.GetLoggerForClass(typeof(AccountLinkingController));

    /// <summary>
    /// Holds the rows from the latest successful comparison reply. Each new reply replaces the
    /// whole list rather than merging into it.
    /// </summary>
    private List<AccountBaseData> mBaseDataList;

    public System.Action<List<AccountLinkingController.AccountBaseData>> OnBaseComparisonReceived;
    public System.Action<FrameworkResponse> OnAccountLinkComplete;
    /// <summary>
    /// Receives a bracketed key first and a message second. Both failure paths send the same key.
    /// </summary>
    public System.Action<string, string> OnError;		


    /// <summary>
    /// One account from the comparison reply. id comes from the JSON key, and name, level, planetId
    /// and totalCoins come from that key's object. freshAccount and isLocalAccount are derived from
    /// them. The parser never sets coinsToBeAdded, so it stays 0.
    /// </summary>
    public struct AccountBaseData
     {
         public int id;
         public string name;
         public int level;
         public int planetId;
         public int totalCoins;
         public int coinsToBeAdded;
         public bool freshAccount;
         public bool isLocalAccount;
     }

    public void StartAccountLinking(string keepingUserid, string platform, string authType, string authData)
    {
        log.Info("StartAccountLinking. KeepUserId: ", keepingUserid, ", platform: ", platform, ", authType: ", authType);

        // These keys are the wire field names. The auth fields use snake_case while keepingUserid
        // does not, so any rename must match the server exactly.
        Dictionary<string, string> linkingDictionary = new Dictionary<string, string>();

        linkingDictionary.Add("keepingUserid", keepingUserid);
        linkingDictionary.Add("platform", platform);
        linkingDictionary.Add("auth_type", authType);
        linkingDictionary.Add("auth_data", authData);

        string linkingDataJson = Json.Serialize(linkingDictionary);

        // Returns before the server replies; the outcome arrives later in
        // OnAccountLinkCompleteInternal.
        Singleton<RootView>.Inst.FrameworkComms.PutAccountLink(linkingDataJson, 
            Call<FrameworkResponse>.Make(OnAccountLinkCompleteInternal));

    }

    private void OnAccountLinkCompleteInternal(FrameworkResponse response)
    {
        log.Info("OnAccountLinkCompleteInternal");

        if (response.Successful)
        {
            log.Info("Successfully account linked!");
        }
        else
        {
            // Substitutes a placeholder so the log line and the error message never end with an
            // empty reason.
            string data = (string.IsNullOrEmpty(response.Data)) ? " no data " : response.Data;
            log.Info("Failed to account link: ", data);

            if (OnError != null)
            {
                OnError.Invoke("[/s.accountlink_id_conflict]", "Account Link Failed: " + data);
            }
        }

        // Runs on success and on failure alike, and after OnError when the link failed, so
        // listeners must check response.Successful themselves.
        if (OnAccountLinkComplete != null) 
        {
            OnAccountLinkComplete.Invoke(response);
        }
        else
        {
            log.Warn("Account Link Completed but no Callback is set");
        }

    }



    public void GetBaseComparison(string platform, string authType, string authData)
    {        
        log.Info("GetBaseComparison Platform: ", platform, ", AuthType: ", authType);

        Singleton<RootView>.Inst.FrameworkComms.GetAccountLink(platform, authType, authData,
                                                               Call<FrameworkResponse>.Make(OnBaseComparisonReceivedInternal));

    }

    private void OnBaseComparisonReceivedInternal(FrameworkResponse response)
    {

        log.Info("OnBaseComparisonReceived. Successful: ", response.Successful);

        if (response.Successful)
        {
            // The list is stored before the callback so subscribers see the same list this object
            // keeps. A null or non-object body gives an empty list, which still counts as success
            // here.
            mBaseDataList = ParseBaseDataFromJSON(response.Data);
            log.Info("mBaseDataList.Count = ", mBaseDataList.Count);

            if (OnBaseComparisonReceived != null)
            {
                OnBaseComparisonReceived.Invoke(mBaseDataList);
            }
            else
            {
                log.Warn("Account Link Completed but no Callback is set");
            }
        }
        else
        {
            // On this path OnBaseComparisonReceived is not raised at all; only OnError hears about
            // the failure.
            log.Error("Failed to get framework login response - ", response.Data);

            if (OnError != null)
            {
                OnError.Invoke("[/s.accountlink_id_conflict]", "Account Link Failed: " + response.Data);
            }
        }


    }

    public static List<AccountBaseData> ParseBaseDataFromJSON(string data)
    {
        log.Info("ParseBaseDataFromJSON: ", data);

        List<AccountBaseData> resultList = new List<AccountBaseData>();
        // The reply must be a JSON object whose keys are account ids and whose values are objects.
        // Anything else fails the cast and becomes null.
        var jsonObject = Json.Deserialize(data) as Dictionary<string, object>;

        if (jsonObject == null)
        {
            log.Error("base data json is null");
            return resultList;
        }

        foreach (KeyValuePair<string, System.Object> baseDataKeyValuePair in jsonObject)
        {
            AccountBaseData baseData = new AccountBaseData();
            // The id is parsed before the value is checked. int.Parse throws on a non-numeric key,
            // and the exception leaves this method without returning the rows gathered so far.
            baseData.id = int.Parse(baseDataKeyValuePair.Key);

            var nextJSON = baseDataKeyValuePair.Value as Dictionary<string, object>;
            // An entry whose value is not an object is skipped entirely and gets no row.
            if (nextJSON == null)
            {
                log.Error("basedata is null");
                continue;
            }

            object holder;
            // A missing key and an explicit JSON null nickname both fall back to the placeholder
            // name.
            if (nextJSON.TryGetValue("nickname", out holder) && holder != null)
            {
                baseData.name = holder.ToString();
            }
            else
            {
                baseData.name = "No name received";
            }

            baseData.level = JSONUtils.GetValueAsInt(nextJSON, "level", -1);
            baseData.planetId = JSONUtils.GetValueAsInt(nextJSON, "planetId", 0);
            baseData.totalCoins = JSONUtils.GetValueAsInt(nextJSON, "totalCoins", 0);

            // A planetId of 0 marks the account as fresh. For example, planetId 50 gives false.
            if (baseData.planetId == 0)
                baseData.freshAccount = true;
            else
                baseData.freshAccount = false;

            // Marks the row that matches the user id currently in Config.
            if (baseData.id == Singleton<Config>.Inst.USER_ID_INT)
                baseData.isLocalAccount = true;
            else
                baseData.isLocalAccount = false;


            resultList.Add(baseData);

        }

        return resultList;

    }

    // Unused super fake example on how to simulate getting the count, for testing purposes
    protected void LOCAL_FAKE_GetBaseComparison()
    {
        FrameworkResponse fake = new FrameworkResponse();

        fake.Successful = true;
        // Traced through the parser, key "1000" becomes id 1000, name PlayerOne, level 0, planetId
        // 50, freshAccount false. isLocalAccount is true only if Config's user id is 1000.
        fake.Data = "{\"1000\":{\"nickname\":\"PlayerOne\",\"level\":0,\"planetId\":50,\"totalCoins\":50},\"10077\":{\"nickname\":\"PlayerTwo\",\"level\":10,\"planetId\":10,\"totalCoins\":2790}}";
        
        OnBaseComparisonReceivedInternal(fake);
    }

}
