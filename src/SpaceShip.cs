/*
 * Controls the player ship. Holding Space pushes the ship along its local up axis and shows the
 * nitro object. After the first thrust, A and D turn the ship. Hitting a planet pauses time and
 * asks the UIManager singleton to show that planet's panel. Hitting TheSun or anything tagged
 * Shredder reloads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpaceShip : MonoBehaviour
{
    public int force;
    public int speed;
    public GameObject nitro;
    private Rigidbody rb;
    /// <summary>
    /// Finds the Rigidbody the first time it is used and reuses it after that.
    /// </summary>
    public Rigidbody RB
    {
        get
        {
            if (rb == null)
            {
                rb = GetComponent<Rigidbody>();
            }

            return rb;
        }
    }
    
    private bool start;
    
    void Update()
    {
        InputControll();
        
        Rotation();
    }

    void InputControll()
    {
        // The nitro object stays visible exactly as long as Space is held.
        nitro.SetActive(Input.GetKey(KeyCode.Space));
        if (Input.GetKey(KeyCode.Space))
        {
            // The force is relative, so the thrust follows the ship's current rotation.
            RB.AddRelativeForce(Vector3.up * force);
            // Once set, this flag stays set for the rest of the scene, so steering is off only
            // until the first thrust.
            start = true;
        }
    }

    void Rotation()
    {
        if (start)
        {
            // Rotation is frozen while the transform is turned by hand and unfrozen straight
            // after, so physics can keep spinning the ship.
            RB.freezeRotation = true;

            if (Input.GetKey(KeyCode.A))
            {
                // speed is in degrees per second: with speed 90 and a frame time of 0.02 s, the
                // ship turns 1.8°. A wins if both A and D are held.
                transform.Rotate(Vector3.forward * speed * Time.deltaTime);
            }
            else if (Input.GetKey(KeyCode.D))
            {
                transform.Rotate(-Vector3.forward * speed * Time.deltaTime);
            }
        
            RB.freezeRotation = false;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        // Collider names must match exactly, and each matching planet both pauses time and opens
        // its panel.
        if (other.collider.name == "Merkurius")
        {
            Time.timeScale = 0;
            UIManager.Instance.Merkurius();
        }
        
        if (other.collider.name == "Uranus")
        {
            Time.timeScale = 0;
            UIManager.Instance.Uranus();
        }
        
        if (other.collider.name == "Mars")
        {
            Time.timeScale = 0;
            UIManager.Instance.Mars();
        }
        
        if (other.collider.name == "Jupiter")
        {
            Time.timeScale = 0;
            UIManager.Instance.Jupiter();
        }
        
        if (other.collider.name == "Saturnus")
        {
            Time.timeScale = 0;
            UIManager.Instance.Saturnus();
        }
        
        if (other.collider.name == "Venus")
        {
            Time.timeScale = 0;
            UIManager.Instance.Venus();
        }
        
        if (other.collider.name == "Neptunus")
        {
            Time.timeScale = 0;
            UIManager.Instance.Neptunus();
        }

       // This check runs after the planet checks, so any collision with a Shredder-tagged object
       // or TheSun reloads the first scene.
       if (other.collider.tag == "Shredder" || other.collider.name == "TheSun")
       {
           SceneManager.LoadScene(0);
       }
    }
}
