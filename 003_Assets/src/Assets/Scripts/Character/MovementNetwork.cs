/*
 * Moves the local player's Rigidbody2D from input on each physics step and reports its position to
 * the server over UDP. While input is held, positions are sent, limited by distance moved and by
 * time elapsed. When input stops, one more message with view direction 0 follows. Only the first
 * instance survives, and it persists across scene loads.
 */
using Game;
using Loader;
using MessageProtocolInterface;
using NetworkManagement;
using Server.MessageProtocol;
using System;
using UnityEngine;

namespace Character
{
    public class MovementNetwork : MonoBehaviour
    {
        public float Speed = 0.02f;
        private Rigidbody2D Body;
        private Movement PlayerMovement;
        public float Threshold = 0.5f;
        /// <summary>
        /// Time of the last send while moving; TimeToSend is compared against it in milliseconds.
        /// </summary>
        private DateTime lastSentDateTime = DateTime.Now;
        public double TimeToSend = 50;

        private static MovementNetwork playerMovementInstance;

        private bool sendStopWalking = false;
        /// <summary>
        /// Starts at the origin, so the first move from any point more than Threshold away sends at
        /// once.
        /// </summary>
        private Vector3 lastSentPosition;

        private void Awake()
        {
            // Called before the instance check, but a second instance is destroyed right after it.
            DontDestroyOnLoad(this.transform.gameObject);
            if (playerMovementInstance == null) playerMovementInstance = this;
            else Destroy(gameObject);
        }

        private void Start()
        {
            Body = GetComponent<Rigidbody2D>();
            // The facing that gets reported is read from the first child's Movement.
            PlayerMovement = transform.GetChild(0).GetComponent<Movement>();
        }

        private void FixedUpdate()
        {
            // Nothing moves or sends while disconnected, with no character selected, while the
            // player's Movement is disabled, or during loading.
            if (NetworkManagement.NetworkManagement.IsConnected &&
                NetworkManagement.NetworkManagement.IsCharacterSelected &&
                PlayerMovement.enabled &&
                !Loader.Controller.IsLoading()
                )
            {
                var axisRaw = GameManager.InputController.GetMovementVector();
                var currentPosition = Body.transform.position;

                if (axisRaw != Vector2.zero)
                {
                    // With Speed 0.02 and full input, each step moves 0.02, so the 0.5 distance
                    // threshold alone would take 25 steps. At Unity's default 0.02 s fixed step,
                    // the 50 ms timer fires sooner, on about every third step.
                    if (isOverThreshold(lastSentPosition, currentPosition, Threshold) || isTimeToSend(TimeToSend))
                    {
                        lastSentDateTime = DateTime.Now;

                        var message = new CharacterPosition()
                        {
                            ChannelId = GameManager.CurrentChannel.Id,
                            X = currentPosition.x,
                            Y = currentPosition.y,
                            ViewDirection = (int)PlayerMovement.CurrentViewDirection
                        };

                        NetworkManagement.NetworkManagement.UdpSocket.Send(message);

                        // Read before this step's MovePosition, so it equals the position just
                        // sent.
                        lastSentPosition = this.Body.transform.position;

                        sendStopWalking = true;
                    }
                }
                else
                {
                    // Sent once per stop, so standing still creates no further traffic.
                    if (sendStopWalking == true)
                    {
                        var message = new CharacterPosition()
                        {
                            ChannelId = GameManager.CurrentChannel.Id,
                            X = currentPosition.x,
                            Y = currentPosition.y,
                            ViewDirection = 0
                        };

                        NetworkManagement.NetworkManagement.UdpSocket.Send(message);

                        sendStopWalking = false;
                    }
                }


                // A zero axis leaves the body in place. The position reported above is the one
                // from before this move.
                Body.MovePosition(Body.position + axisRaw * Speed);
            }
        }

        private bool isOverThreshold(Vector3 oldPosition, Vector3 currentPosition, float threshold)
        {
            return Vector3.Distance(oldPosition, currentPosition) > threshold;
        }

        private bool isTimeToSend(double milliseconds)
        {
            return (DateTime.Now - lastSentDateTime).TotalMilliseconds > milliseconds;
        }
    }
}
