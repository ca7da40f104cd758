/*
 * Maps key objects to delegates and, when told a key, invokes that key's delegate with no
 * arguments; null or unregistered keys do nothing.
 */
using System;
using System.Collections;

[Serializable]
public class Callback
{
    public Hashtable callbackItems;

    public Callback()
    {
        callbackItems = new Hashtable();
    }

    public virtual void addItem(object collisionObj, object triggerFunc)
    {
        // Hashtable.Add throws if the key is already registered.
        callbackItems.Add(collisionObj, triggerFunc);
    }

    public virtual void removeItem(object removeKey)
    {
        callbackItems.Remove(removeKey);
    }

    public virtual void tellTarget(object who)
    {
        if (who != null && callbackItems.ContainsKey(who))
        {
            System.Delegate t = callbackItems[who] as System.Delegate;
            t.DynamicInvoke(new object[] {});
        }
    }
}
