/*
 * A scene-wide singleton that owns the planet info panels and the pause menu. Awake registers the
 * instance; Start hides every panel and pauses the game. Escape opens the menu and pauses, and
 * each planet method shows one panel by a fixed index. Instance logs a message and returns null if
 * it is read before Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
   private static UIManager _instance;
   public static UIManager Instance
   {
      get
      {
         if (_instance == null)
         {
            Debug.Log("Instance is null");
         }

         return _instance;
      }
   }

   /// <summary>
   /// Expected order: Merkurius, Venus, Mars, Jupiter, Saturnus, Uranus, Neptunus. With fewer than
   /// seven entries, calls for the higher indices throw.
   /// </summary>
   public GameObject[] planets;

   private void Awake()
   {
      // If there are several managers, the last one to run Awake becomes the instance.
      _instance = this;
   }

   private void Start()
   {
      for (int i = 0; i < planets.Length; i++)
      {
         planets[i].SetActive(false);
      }
      // The game begins paused until a handler such as Buttons.Play sets the time scale back to 1.
      Time.timeScale = 0;
   }
    public GameObject menuPanel;
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            menuPanel.SetActive(true);
            Time.timeScale = 0;
            Debug.Log("Escape");
        }
    }

    public void Merkurius()
    {
        planets[0].SetActive(true);
    }

    public void Venus()
    {
        planets[1].SetActive(true);
    }

    public void Mars()
    {
        planets[2].SetActive(true);
    }

    public void Jupiter()
    {
        planets[3].SetActive(true);
    }
    
    public void Saturnus()
    {
        planets[4].SetActive(true);
    }

    public void Uranus()
    {
        planets[5].SetActive(true);
    }

    public void Neptunus()
    {
        planets[6].SetActive(true);
    }
}
