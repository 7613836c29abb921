/*
 * Multiplies a weight typed into an input field by a fixed factor and shows the result in a label.
 * If the text does not parse, the method logs a message and leaves the label unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeightInput : MonoBehaviour
{
   public Text textJupiter;
   public Text textMoon;
   public void ResultJupiter(InputField vikt)
   {
      if (!float.TryParse(vikt.text, out float kg))
      {
         Debug.Log("Har inte skrivit sin vikt!");
         return;
      }
      // For example, 70 gives 184.8.
      textJupiter.text = (kg*2.64f).ToString();
   }

   public void ResultMoon(InputField vikt)
   {
      if (!float.TryParse(vikt.text, out float kg))
      {
         Debug.Log("Har inte skrivit sin vikt!");
         return;
      }
      // For example, 70 gives 11.9.
      textMoon.text = (kg*0.17f).ToString();
   }
}
