using UnityEngine;

/// <summary>
/// Plays a named clip on an AudioSource of its own object; the object goes when the clip has played
/// out or the sound is stopped.
/// </summary>
public class AudioTools
{
    private static int lastId = 0;

    private static string ObjectName(int id)
    {
        return "sound_" + id;
    }

    public static int PlaySound(string name, float volume, float pitch)
    {
        AudioClip clip = Resources.Load(name) as AudioClip;
        if (clip == null)
        {
            Debug.LogError("AudioTools PlaySound notfind " + name);
            return 0;
        }
        int id = ++lastId;
        GameObject obj = new GameObject(ObjectName(id));
        AudioSource source = obj.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        Object.Destroy(obj, clip.length);
        return id;
    }

    public static void StopSound(int id)
    {
        GameObject obj = GameObject.Find(ObjectName(id));
        if (obj != null)
        {
            obj.GetComponent<AudioSource>().Stop();
            Object.Destroy(obj);
        }
    }
}
