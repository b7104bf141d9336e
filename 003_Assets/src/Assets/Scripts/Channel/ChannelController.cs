/*
 * Loads a channel's warps on the client. Start sends requests for the current channel's warps,
 * loot objects and portals, and registers awaited responses for the first two. SetWarps and
 * AddWarp turn each warp into a prefab whose position, collider size, target channel and target
 * coordinates come from the warp data. RemoveWarp destroys the matching prefabs by id. Grid
 * coordinates are multiplied by GameManager.StepSize and y is negated, so a larger grid y sits
 * lower on screen.
 */
using MessageProtocolInterface;
using NetworkManagement;
using Server.MessageProtocol;
using System.Collections.Generic;
using UnityEngine;
using Warp;
using Game;
using Loader;

namespace Channel
{
    public class ChannelController : MonoBehaviour
    {
        public GameObject WarpPrefab;
        public int CurrentChannelId;
        public int ChannelTypeId;

        /// <summary>
        /// Both lists are created only in Start, so SetWarps, AddWarp and RemoveWarp need Start to
        /// have run first.
        /// </summary>
        private List<Warp.Warp> warps;
        private List<GameObject> warpGameObjects;

        private void Start()
        {
            warpGameObjects = new List<GameObject>();
            warps = new List<Warp.Warp>();

            // Get warps
            var warpsRequest = new ChannelWarpsRequest()
            {
                ChannelId = GameManager.CurrentChannel.Id,
            };

            MessageManager.AddAwatedResponse(ChannelWarpsResponse.TypeId, warpsRequest);
            NetworkManagement.NetworkManagement.UdpSocket.Send(warpsRequest);

            // Get loot objects
            var lootObjectsRequest = new ChannelLootObjectsRequest()
            {
                ChannelId = GameManager.CurrentChannel.Id,
            };

            MessageManager.AddAwatedResponse(ChannelLootObjectsResponse.TypeId, lootObjectsRequest);
            NetworkManagement.NetworkManagement.UdpSocket.Send(lootObjectsRequest);

            // Get channel portals
            var portalRequest = new PortalDataRequest()
            {
                ChannelId = GameManager.CurrentChannel.Id,
            };
            // Unlike the two requests above, this one has no awaited response registered.
            NetworkManagement.NetworkManagement.UdpSocket.Send(portalRequest);

            CurrentChannelId = GameManager.CurrentChannel.Id;
        }

        public void SetWarps(List<Warp.Warp> warps)
        {
            this.warps = warps;

            // Each warp gets its own prefab. The list is kept so RemoveWarp can look warps up by
            // id.
            foreach (var warp in warps)
            {
                InstantiateWarpGameObject(warp);
            }
        }

        private void InstantiateWarpGameObject(Warp.Warp warp)
        {
            GameObject gameObject = Instantiate(WarpPrefab);
            gameObject.GetComponent<WarpData>().Warp = warp;
            // With a step size s, a warp at grid (3, 2) lands at world (3s, -2s).
            gameObject.transform.position = new Vector3(warp.X * GameManager.StepSize, (warp.Y * GameManager.StepSize) * -1, 0);
            // The collider size is taken from the warp as is, without multiplying by the step
            // size.
            gameObject.GetComponent<BoxCollider2D>().size = new Vector2(warp.SizeX, warp.SizeY);

            var sceneWarp = gameObject.GetComponent<SceneWarp>();

            // The target is a fresh Channel built from the warp's target fields and handed to
            // SceneWarp.
            sceneWarp.TargetChannel = new Channel()
            {
                Id = warp.TargetChannelId,
                ChannelTypeId = warp.TargetChannelTypeId,
                ChannelType = warp.TargetChannelType,
                ReferenceId = warp.TargetChannelReferenceId
            };

            // Target coordinates use the same scaling and y flip as the warp's own position.
            sceneWarp.TargetX = warp.TargetX * GameManager.StepSize;
            sceneWarp.TargetY = (warp.TargetY * GameManager.StepSize) * -1;

            warpGameObjects.Add(gameObject);
        }

        public void AddWarp(Warp.Warp warp)
        {
            this.warps.Add(warp);
            InstantiateWarpGameObject(warp);
        }

        public void RemoveWarp(int warpId)
        {
            var warp = warps.Find(w => w.Id == warpId);

            if (warp != null)
            {
                var gameObjectsToRemove = new List<GameObject>();

                foreach (var warpGameObject in warpGameObjects)
                {
                    // Matches are destroyed here but removed from the list only after the loop,
                    // since a List can't be changed inside its own foreach.
                    if (warpGameObject.GetComponent<WarpData>().Warp.Id == warp.Id)
                    {
                        Destroy(warpGameObject);
                        gameObjectsToRemove.Add(warpGameObject);
                    }
                }

                foreach (var gameObjectToRemove in gameObjectsToRemove)
                {
                    warpGameObjects.Remove(gameObjectToRemove);
                }

                warps.Remove(warp);
            }
        }

        void OnDestroy()
        {
            // Null if Start never ran, because the list is only created there.
            if (warpGameObjects != null)
            {
                foreach (var gameObject in warpGameObjects)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
