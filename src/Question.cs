using UnityEngine;
using UnityEngine.Video;

[System.Serializable]

//Our question model, in which there will be a displayed fruit, a video showing it and option images with their fruit names for us to select
public class Question
{
    /// <summary>
    /// fruit holds the correct answer. It is compared by string equality with fruit1..fruit4, so
    /// the spelling must match exactly.
    /// </summary>
    public string fruit;
    public VideoClip video;
    public Texture option1;
    public string fruit1;
    public Texture option2;
    public string fruit2;
    public Texture option3;
    public string fruit3;
    public Texture option4;
    public string fruit4;
    /// <summary>
    /// Only options 1 to 4 are read by GameManagerMedium.
    /// </summary>
    public Texture option5;
    public string fruit5;
    public Texture option6;
    public string fruit6;
}
