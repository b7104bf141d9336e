/*
 * Waits 1.1 seconds after Start, then loads the scene at build index 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game
{
    public class SplashSequence : MonoBehaviour
    {
        void Start()
        {
            StartCoroutine(ToSplash());
        }

        IEnumerator ToSplash()
        {
            // WaitForSeconds uses scaled time, so a time scale of zero stalls the splash.
            yield return new WaitForSeconds(1.1f);
            SceneManager.LoadScene(1);
        }
    }
}
