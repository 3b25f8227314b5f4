/*
 * Keeps one entry per name, holding an id, a user count and the loaded asset. GetResource reads
 * without counting, so only CreateResource and ReleaseResource calls keep an entry alive. Ids come
 * from one running counter, so a name created again after being dropped gets a new id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads resources by name through Resources.Load, once, and counts their users; a resource is
/// dropped when its count falls to 0.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
    private class Entry
    {
        public int id;
        public int count;
        public Object asset;
    }

    private Dictionary<string, Entry> resources = new Dictionary<string, Entry>();
    private int lastId = 0;

    public void CreateResource(string name, AssetLoadFinish finish)
    {
        Entry entry;
        if (!resources.TryGetValue(name, out entry))
        {
            entry = new Entry();
            entry.id = ++lastId;
            entry.asset = Resources.Load(name);
            // A missing resource is logged but still cached with a null asset, so finish still
            // runs, GetResource gives null, and later calls for this name do not load it again.
            if (entry.asset == null)
            {
                Debug.LogError("ResourceManager CreateResource notfind " + name);
            }
            resources.Add(name, entry);
        }
        entry.count++;
        if (finish != null)
        {
            finish(entry.id, null);
        }
    }

    public Object GetResource(string name)
    {
        Entry entry;
        return resources.TryGetValue(name, out entry) ? entry.asset : null;
    }

    public void ReleaseResource(string name)
    {
        Entry entry;
        if (!resources.TryGetValue(name, out entry))
        {
            // Releasing a name that was never created, or was already dropped, does nothing.
            return;
        }
        entry.count--;
        if (entry.count <= 0)
        {
            resources.Remove(name);
        }
    }
}
