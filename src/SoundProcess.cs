/*
 * Exposes a single device vibration call.
 */
using UnityEngine;

//声音与振动
public static class SoundProcess
{
    //振动
    public static void PlayShake()
    {
        Handheld.Vibrate();
    }
}
