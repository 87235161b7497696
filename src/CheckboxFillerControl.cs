/*
 * Holds an Inspector-assigned array of UI Images and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
public class CheckboxFillerControl : MonoBehaviour
{
  public Image[] fillers;
}
