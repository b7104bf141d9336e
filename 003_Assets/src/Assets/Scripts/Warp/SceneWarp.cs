/*
 * A trigger zone that warps the player. When the collider entering it belongs to the object tagged
 * Player, it gives the target channel and position to a WarpHelper and runs its LoadNewScene
 * coroutine. Any other collider is ignored.
 */
using UnityEngine;

namespace Warp
{
    public class SceneWarp : MonoBehaviour
    {
        public Channel.Channel TargetChannel;
        public float TargetX;
        public float TargetY;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");

            if (collision.gameObject != player)
            {
                return;
            }

            WarpHelper warpHelper = new WarpHelper
            {
                Player = player,
                TargetChannel = TargetChannel,
                TargetX = TargetX,
                TargetY = TargetY
            };

            // The player outlives this scene, so the warp runs on it.
            player.GetComponent<Character.Controller>().StartCoroutine(warpHelper.LoadNewScene());
        }
    }
}
