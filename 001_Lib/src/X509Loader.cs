/*
 * Uses reflection to replace Mono's per-user X509 store with one rooted in a "cert" folder under
 * the app's persistent data path, then imports three certificates bundled as resources. Load walks
 * a chain of type, constructor and field lookups and logs each step. It returns true only after
 * the store field is replaced, and false when any lookup comes back null or anything throws.
 * AddToStore reads one certificate resource, opens the named CurrentUser store read/write, adds
 * the certificate and closes the store.
 */
using System;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.IO;
using Lib.Core.Logging;
using UnityEngine;


public class X509Loader
{
    static Logger log = Log.GetLoggerForClass(typeof(X509Loader));

    public static bool Load()
    {
        try
        {
            log.Info("Loading store manager type");
            // Type.GetType with an assembly-qualified name returns null when the type can't be
            // found, and Load then returns false without logging an error.
            Type storeManager = Type.GetType("Mono.Security.X509.X509StoreManager, Mono.Security");
            if(storeManager != null)
            {
                log.Info("Loading X509Stores type");
                Type x509Stores = Type.GetType("Mono.Security.X509.X509Stores, Mono.Security");
                if (x509Stores != null)
                {
                    log.Info("Getting constructor for userStores");
                    // The first non-public instance constructor is used and is invoked with a
                    // single path argument. An empty constructor list throws here and ends in the
                    // catch.
                    ConstructorInfo ctor = x509Stores.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0];
                    if (ctor != null)
                    {
                        log.Info("Creating new instance of UserStore");
                        string dataPath = UnityEngine.Application.persistentDataPath;
                        object userStore = ctor.Invoke(new string[] { System.IO.Path.Combine(dataPath, "cert") });

                        log.Info("Getting _userStore field");
                        // Setting the static field with a null target replaces the store for the
                        // whole process.
                        FieldInfo userStoresField = storeManager.GetField("_userStore", BindingFlags.Static | BindingFlags.NonPublic);
                        if (userStoresField != null)
                        {
                            log.Info("Setting userStores to the streaming assets folder");
                            userStoresField.SetValue(null, userStore);
                            // Two certificates go to the CertificateAuthority store and one goes
                            // to Root.
                            AddToStore("Security/DigiCertHighAssuranceCA-3.crt", StoreName.CertificateAuthority);
                            AddToStore("Security/DigiCertCA-SHA2.crt", StoreName.CertificateAuthority);
                            AddToStore("Security/DigiCertHighAssuranceEVRootCA.crt", StoreName.Root);

                            object aes = System.Security.Cryptography.CryptoConfig.CreateFromName("System.Security.Cryptography.AesCryptoServiceProvider, System.Core");
                            if (aes != null)
                            {
                                log.Info("Created AES");
                                FieldInfo paddingValue = aes.GetType().GetField("PaddingValue", BindingFlags.NonPublic | BindingFlags.Instance);
                                if (paddingValue != null)
                                {
                                    log.Info("Got padding Value");
                                    paddingValue.SetValue(aes, PaddingMode.None);
                                }
                            }

                            return true;
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            log.Error(e);
        }

        return false;
    }

    private static void AddToStore(string fileName, StoreName storeName)
    {
        log.Info("AddToStore - ", fileName, " to store ", storeName);
        // load the root cert file located in the project root streaming assets folder
        log.Info("Loading root certificate from assets");
        // The resource is loaded as a TextAsset and its raw bytes are parsed. A missing resource
        // throws here, outside the try below, and so ends Load's attempt in its catch.
        TextAsset rootCertFile = (TextAsset)UnityEngine.Resources.Load(fileName);

        // create a new certificate object
        log.Info("Creating X509 certificate from root cert bytes");
        X509Certificate2 rootCert = new X509Certificate2(rootCertFile.bytes);

        // create an object to hold a CurrentUser > CertificateAuthorities > X509Certificates
        log.Info("Creating root store for CurrentUser");
        X509Store rootStore = new X509Store(storeName, StoreLocation.CurrentUser);

        // open that store certificate in read/write mode
        log.Info("Opening root store with ReadWrite permissions");
        rootStore.Open(OpenFlags.ReadWrite);

        // Only a failure to add is caught, and it is logged both locally and remotely. The store
        // is closed either way.
        try
        {
            // add root certificate to new X509Store
            log.Info("Adding root certificate to the store");
            rootStore.Add(rootCert);
        }
        catch (Exception e)
        {
            log.Error("X509Loader::AddToStore failed adding ", fileName, " to store ", storeName, ". Exception: ", e);
            log.Remote("CRITICAL.X509Loader.AddToStore", "X509Loader::AddToStore failed adding to store. Exception: ", e);
        }

        // close the root store, X509Certificate2
        log.Info("Closing the root store");
        rootStore.Close();
    }
}
