/*
 * Plays or stops this object's AudioSource according to an on/off flag stored in PlayerPrefs under
 * Key, treated as on when missing.
 */
using UnityEngine;


public class ManagerAudio : MonoBehaviour
{
    public string Key = "Audio";
    public void Play()
    {
        if (PlayerPrefs.HasKey(Key))
        {
            int value = PlayerPrefs.GetInt(Key);
            // 1 means on, and a source already playing is left running rather than restarted; any
            // other value stops it.
            if (value == 1)
            {
                if(GetComponent<AudioSource>().isPlaying == false)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                GetComponent<AudioSource>().Stop();
            }
        }
        else
        {
            // First use stores 1, so sound defaults to on.
            PlayerPrefs.SetInt(Key, 1);
            GetComponent<AudioSource>().Play();
        }
    }
    public void Stop()
    {
        GetComponent<AudioSource>().Stop();
    }
       }
