/*
 * Holds delegates, each paired with an argument list, and calls them all on UpdateAll. The table
 * is copied before the calls, so a callee may add or remove entries, as the GUI pages do in their
 * hooks, without breaking enumeration. Entries removed during a pass are still called in that
 * pass.
 */
using System;
using System.Collections;

[Serializable]
public class UpdateEngine
{
    public Hashtable updateHash;

    public UpdateEngine()
    {
        updateHash = new Hashtable();
    }

    public virtual void AddObject(object functionPointer, object paramsArray)
    {
        // A delegate that is already present is ignored, so a repeated add keeps the first
        // argument list.
        if (!updateHash.ContainsKey(functionPointer))
            updateHash.Add(functionPointer, paramsArray);
    }

    public virtual int Count()
    {
        return updateHash.Count;
    }

    public virtual void removeItem(object removeKey)
    {
        updateHash.Remove(removeKey);
    }

    public virtual void UpdateAll()
    {
        Hashtable updateBackup = new Hashtable();
        foreach (object key in updateHash.Keys)
            updateBackup.Add(key, updateHash[key]);
        foreach (object key in updateBackup.Keys)
        {
            UnityScript.Lang.Array paramArray = updateBackup[key] as UnityScript.Lang.Array;
            System.Delegate functionCall = key as System.Delegate;
            // Argument lists of 0 to 6 items are spread into the call; a longer list calls
            // nothing.
            if (paramArray.length == 0)
                functionCall.DynamicInvoke(new object[] {});
            else if (paramArray.length == 1)
                functionCall.DynamicInvoke(new object[] {paramArray[0]});
            else if (paramArray.length == 2)
                functionCall.DynamicInvoke(new object[] {paramArray[0], paramArray[1]});
            else if (paramArray.length == 3)
                functionCall.DynamicInvoke(new object[] {paramArray[0], paramArray[1], paramArray[2]});
            else if (paramArray.length == 4)
                functionCall.DynamicInvoke(new object[] {paramArray[0], paramArray[1], paramArray[2], paramArray[3]});
            else if (paramArray.length == 5)
                functionCall.DynamicInvoke(new object[] {paramArray[0], paramArray[1], paramArray[2], paramArray[3], paramArray[4]});
            else if (paramArray.length == 6)
                functionCall.DynamicInvoke(new object[] {paramArray[0], paramArray[1], paramArray[2], paramArray[3], paramArray[4], paramArray[5]});
        }
    }
}
