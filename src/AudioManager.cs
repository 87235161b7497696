/*
 * Gives each Sound in sounds its own AudioSource on this object during Awake, copying its clip,
 * volume, pitch and loop. Play and Stop find a sound by name and drive that source.
 */
using UnityEngine.Audio;
using UnityEngine;
using System;

public class AudioManager : MonoBehaviour
{
  public Sound[] sounds;

  void Awake()
  {
    foreach (Sound s in sounds)
	  {
      s.source = gameObject.AddComponent<AudioSource>();
      s.source.clip = s.clip;
      
      s.source.volume = s.volume;
		  s.source.pitch = s.pitch;
		  s.source.loop = s.loop;
    }
  }

public void Play(string name)
{
  Sound s = Array.Find(sounds, sound => sound.name == name);
  s.source.Play();
}
public void Stop(string name)
{
  Sound s = Array.Find(sounds, sound => sound.name == name);
  s.source.Stop();
}
}
