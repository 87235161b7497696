/*
 * Sets this object's Text to onText or offText from the bool given to ToggleText;
 * ExecuteInEditMode makes Awake also run in the editor.
 */
using UnityEngine;
using UnityEngine.UI;
[ExecuteInEditMode]
public class ToggleTextChanger : MonoBehaviour
{
  private Text thisText;
  public string onText;
  public string offText;
  void Awake()
    { thisText = gameObject.GetComponent<Text>(); }
  public void ToggleText(bool isToggledOn)
    { thisText.text = isToggledOn ? onText : offText; }
}
