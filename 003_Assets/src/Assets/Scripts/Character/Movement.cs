/*
 * Animates one character sprite part each frame from a movement axis. The axis comes from local
 * input, or, when IsNetworkControled is set, from AxisRawHorizontal and AxisRawVertical written by
 * other code. A nonzero axis drives the Animator's walk parameters and updates
 * CurrentViewDirection. The sprite is then shown or hidden by the Render flag for that direction,
 * and network-controlled parts ease toward ServerPosition. Turn sets the facing without walking.
 */
using Game;
using UnityEngine;

namespace Character
{
    public class Movement : MonoBehaviour
    {
        public bool RenderUp = true;
        public bool RenderLeft = true;
        public bool RenderRight = true;
        public bool RenderDown = true;

        /// <summary>
        /// Per-direction visibility that SetRendererActive(true) restores. Update itself reads only
        /// the Render flags above.
        /// </summary>
        public bool renderUpInit = true;
        public bool renderLeftInit = true;
        public bool renderRightInit = true;
        public bool renderDownInit = true;

        /// <summary>
        /// Multiplied by the frame time to give the share of the remaining distance covered each
        /// frame in interpolate.
        /// </summary>
        public float LerpValue = 4.0f;

        private Animator Animator;
        public float AxisRawHorizontal;
        public float AxisRawVertical;
        public Vector3 ServerPosition;

        public bool IsNetworkControled = false;

        public ViewDirection CurrentViewDirection;

        private void Awake()
        {
            Animator = GetComponent<Animator>();
        }

        public void SetRendererActive(bool active)
        {
            if (active)
            {
                this.RenderUp = renderUpInit;
                this.RenderLeft = renderLeftInit;
                this.RenderRight = renderRightInit;
                this.RenderDown = renderDownInit;
            }
            else
            {
                this.RenderUp = false;
                this.RenderLeft = false;
                this.RenderRight = false;
                this.RenderDown = false;

            }
        }



        private void Update()
        {
            Vector2 axisRaw;
            if (IsNetworkControled)
            {
                axisRaw = new Vector2(AxisRawHorizontal, AxisRawVertical);
            }
            else
            {
                axisRaw = GameManager.InputController.GetMovementVector();
            }

            // When the axis is zero, the Animator keeps its last InputX and InputY, so the part
            // keeps facing its last direction.
            if (axisRaw != Vector2.zero)
            {
                Animator.SetBool("IsWalking", true);
                Animator.SetFloat("InputX", axisRaw.x);
                Animator.SetFloat("InputY", axisRaw.y);

                UpdateCurrentViewDirection();
            }
            else
            {
                Animator.SetBool("IsWalking", false);
            }

            // A facing of Unknown matches none of these four checks, so the renderer keeps
            // whatever state it had last.
            if (CurrentViewDirection == ViewDirection.Up)
            {
                if (RenderUp)
                {
                    GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                    GetComponent<SpriteRenderer>().enabled = false;
                }
            }

            if (CurrentViewDirection == ViewDirection.Down)
            {
                if (RenderDown)
                {
                    GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                            GetComponent<SpriteRenderer>().enabled = false;
                }
            }

            if (CurrentViewDirection == ViewDirection.Left)
            {
                if (RenderLeft)
                {
                    GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                           GetComponent<SpriteRenderer>().enabled = false;
                }
            }

            if (CurrentViewDirection == ViewDirection.Right)
            {
                if (RenderRight)
                {
                    GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                    GetComponent<SpriteRenderer>().enabled = false;
                }
            }

            if (IsNetworkControled)
            {
                interpolate();
            }
        }

        private void interpolate()
        {
            // Each step covers a share of the remaining gap, so movement slows near the target. At
            // 60 frames per second with LerpValue 4, each frame covers about 6.7 percent of the
            // gap.
            transform.position = Vector3.Lerp(transform.position, ServerPosition, Time.deltaTime * LerpValue);
        }

        public void Turn(ViewDirection viewDirection)
        {
            // Clearing the stored axis stops a network-controlled part from walking on at its last
            // input.
            AxisRawHorizontal = 0;
            AxisRawVertical = 0;

            var axisRaw = ViewDirectionHelper.GetAxisRaw(viewDirection);

            Animator.SetBool("IsWalking", false);
            Animator.SetFloat("InputX", axisRaw.x);
            Animator.SetFloat("InputY", axisRaw.y);

            UpdateCurrentViewDirection();
        }

        public void UpdateCurrentViewDirection()
        {
            // Read back from the Animator, so it reflects whatever InputX and InputY were last
            // set, whether by Update or by Turn.
            CurrentViewDirection = ViewDirectionHelper.GetViewDirection(Animator.GetFloat("InputX"), Animator.GetFloat("InputY"));
        }
    }
}
