/*
 * Reloads the scene at build index 0 when a collider tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Shredder : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            SceneManager.LoadScene(0);
        }
    }
}
