/*
 * Fades the material alpha of this object's mesh renderer to 0.55 when any 2D collider enters its
 * trigger. It fades back to 1 when a collider leaves, over one second.
 */
using System.Collections;
using UnityEngine;

namespace BuildingArea
{
    public class HouseWallOpacityController : MonoBehaviour
    {
        private MeshRenderer mr;

        private void Awake()
        {
            mr = GetComponent<MeshRenderer>();
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (mr != null)
            {
                // Stops any running fade so two coroutines do not write the colour in turn.
                StopAllCoroutines();
                StartCoroutine(FadeTo(0.55f, 1.0f));
            }            
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (mr != null)
            {
                StopAllCoroutines();
                StartCoroutine(FadeTo(1.0f, 1.0f));
            }
        }

        private IEnumerator FadeTo(float aValue, float aTime)
        {
            // Starts from the current alpha, so a fade reversed midway continues from where it
            // was.
            float alpha = mr.material.color.a;
            // t rises by the frame's share of aTime and the loop exits before t reaches 1, so the
            // last alpha set can fall slightly short of the target.
            for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
            {
                // RGB is always set to white; only alpha varies.
                Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
                mr.material.color = newColor;
                yield return null;
            }
        }
    }

}
