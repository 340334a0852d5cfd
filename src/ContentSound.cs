/*
 * Loads the clip at the given index into the AudioSource and plays it through ManagerAudio's
 * on/off setting.
 */
using UnityEngine;

public class ContentSound : MonoBehaviour
{
  public AudioClip[] Audios;


    public void Play(int index)
   {
        this.GetComponent<AudioSource>().clip = Audios[index];
        this.GetComponent<ManagerAudio>().Play();
   }
}
