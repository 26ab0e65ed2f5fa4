/*
 * Deferred load notification: callbacks added before data arrives are queued. ProcessOnLoaded
 * stores the data, then runs and clears the queue. Callbacks added afterwards run at once.
 */
using System;
using System.Collections.Generic;
using Lib.Core.Process;

namespace Lib.Engine.Params
{
  /// <summary>
  /// This class is used for streamed data: e.g. texture data.
  /// </summary>
  public class StreamedParams<T> where T : class
  {
    [NonSerialized]
    protected T StreamedData;

    [NonSerialized]
    private List<Call<T>> mOnLoadedList = new List<Call<T>>();

    public StreamedParams() { }

    /// <summary>
    /// Counts callbacks still waiting, not loads in progress.
    /// </summary>
    public int NumPendingLoads { get { return mOnLoadedList.Count; } }

    public void AddOnLoaded(Call<T> onLoaded)
    {
      if (StreamedData != null)
      {
        onLoaded.Process(StreamedData);
      }
      else
      {
        mOnLoadedList.Add(onLoaded);
      }
    }

    protected void ProcessOnLoaded(T data)
    {
      // Stored before the loop, so a callback that calls AddOnLoaded runs the new callback at once
      // instead of adding to the list being iterated.
      StreamedData = data;
      foreach (var onLoaded in mOnLoadedList)
      {
        onLoaded.Process(StreamedData);
      }
      mOnLoadedList.Clear();
    }
  }
}
