/*
 * Drives a layered character sprite made of seven child parts: eyes, head, hair, body, torso, legs
 * and feet. Each part has its own Movement and ReSkinAnimation, and each public call fans out to
 * the parts. Skin numbers pick each part's sprite sheet, facings and server positions go to each
 * part's Movement, and sorting orders stack the parts above the body. The root Rigidbody2D jumps
 * to server positions, while each part's Movement keeps the same position to ease toward on its
 * own.
 */
using Equipment;
using UnityEngine;

namespace Character
{
    public class CharacterBody : MonoBehaviour
    {
        public GameObject Eyes;
        public GameObject Head;
        public GameObject Hair;
        public GameObject Body;
        public GameObject Torso;
        public GameObject Legs;
        public GameObject Feet;

        /// <summary>
        /// Fetched in Init as well as in Start, so it is available whichever of the two runs first.
        /// </summary>
        private Rigidbody2D Rigidbody;

        private void Start()
        {
            Rigidbody = GetComponent<Rigidbody2D>();
        }

        public void Init()
        {
            Rigidbody = GetComponent<Rigidbody2D>();
            SetViewDirection(ViewDirection.Down);
        }

        /// <summary>
        /// Turning off a part's Movement stops its Update. Animation parameters, sprite visibility
        /// and interpolation then all freeze for that part.
        /// </summary>
        public void SetMovementEnabled(bool enabled)
        {
            Eyes.GetComponent<Movement>().enabled = enabled;
            Head.GetComponent<Movement>().enabled = enabled;
            Hair.GetComponent<Movement>().enabled = enabled;
            Body.GetComponent<Movement>().enabled = enabled;
            Torso.GetComponent<Movement>().enabled = enabled;
            Legs.GetComponent<Movement>().enabled = enabled;
            Feet.GetComponent<Movement>().enabled = enabled;
        }

        public void SetSpriteSheets(SkinData skinData)
        {
            // Eyes, hair and body are always shown; only the four equipment parts below can be
            // hidden by a zero skin.
            Eyes.GetComponent<ReSkinAnimation>().spriteSheetName = skinData.SkinEyes.ToString();
            Hair.GetComponent<ReSkinAnimation>().spriteSheetName = skinData.SkinHair.ToString();
            Body.GetComponent<ReSkinAnimation>().spriteSheetName = skinData.SkinBody.ToString();

            SetSpriteSheet(EquipmentPart.Head, skinData.SkinHead);
            // The Body equipment part maps to the Torso object, not to the Body object.
            SetSpriteSheet(EquipmentPart.Body, skinData.SkinTorso);
            SetSpriteSheet(EquipmentPart.Legs, skinData.SkinLegs);
            SetSpriteSheet(EquipmentPart.Feet, skinData.SkinFeet);
        }

        public void SetSpriteSheet(EquipmentPart equipmentPart, int skin)
        {
            GameObject target;

            switch (equipmentPart)
            {
                // For any part not listed here, nothing changes.
                default:
                    return;

                case EquipmentPart.Head:
                    target = Head;
                    break;

                case EquipmentPart.Body:
                    target = Torso;
                    break;

                case EquipmentPart.Legs:
                    target = Legs;
                    break;

                case EquipmentPart.Feet:
                    target = Feet;
                    break;
            }

            // Skin 0 hides the part, but the sheet name is still set to "0" below.
            if (skin == 0)
            {
                setSpriteRendererEnabled(target, false);
            }
            else
            {
                setSpriteRendererEnabled(target, true);
            }

            target.GetComponent<ReSkinAnimation>().spriteSheetName = skin.ToString();
        }

        public void SetSpriteRendererOrderInLayer(int orderInLayer)
        {
            // Each part sits at a fixed offset above the body: feet +1, legs +2, torso +3, hair
            // +4, head +5, eyes +6. With a base of 10, the body draws at 10 and the eyes draw on
            // top at 16.
            setSpriteRendererOrderInLayer(Body, orderInLayer);
            setSpriteRendererOrderInLayer(Head, orderInLayer + 5);
            setSpriteRendererOrderInLayer(Hair, orderInLayer + 4);
            setSpriteRendererOrderInLayer(Torso, orderInLayer + 3);
            setSpriteRendererOrderInLayer(Eyes, orderInLayer + 6);
            setSpriteRendererOrderInLayer(Legs, orderInLayer + 2);
            setSpriteRendererOrderInLayer(Feet, orderInLayer + 1);
        }

        public void UpdateServerPosition(float x, float y, ViewDirection viewDirection)
        {
            var axisRawHorizontal = 0f;
            var axisRawVertical = 0f;

            // Each facing becomes a unit axis. Any other value leaves both axes at 0, which each
            // Movement treats as standing still.
            switch (viewDirection)
            {
                case ViewDirection.Down:
                    axisRawVertical = -1f;
                    break;
                case ViewDirection.Up:
                    axisRawVertical = 1f;
                    break;
                case ViewDirection.Left:
                    axisRawHorizontal = -1f;
                    break;
                case ViewDirection.Right:
                    axisRawHorizontal = 1f;
                    break;
            }

            UpdateServerPosition(x, y, axisRawHorizontal, axisRawVertical);
        }

        public void UpdateServerPosition(float x, float y, float axisRawHorizontal, float axisRawVertical)
        {
            // The root jumps straight to the server position. Each part's ServerPosition is the
            // point it eases toward when it is network controlled.
            Rigidbody.MovePosition(new Vector2(x, y));

            setServerPosition(Body, x, y, axisRawHorizontal, axisRawVertical);
            setServerPosition(Head, x, y, axisRawHorizontal, axisRawVertical);
            setServerPosition(Hair, x, y, axisRawHorizontal, axisRawVertical);
            setServerPosition(Torso, x, y, axisRawHorizontal, axisRawVertical);
            setServerPosition(Eyes, x, y, axisRawHorizontal, axisRawVertical);
            setServerPosition(Legs, x, y, axisRawHorizontal, axisRawVertical);
            setServerPosition(Feet, x, y, axisRawHorizontal, axisRawVertical);
        }

        public void SetViewDirection(ViewDirection viewDirection)
        {
            setViewDirection(Body, viewDirection);
            setViewDirection(Head, viewDirection);
            setViewDirection(Hair, viewDirection);
            setViewDirection(Torso, viewDirection);
            setViewDirection(Eyes, viewDirection);
            setViewDirection(Legs, viewDirection);
            setViewDirection(Feet, viewDirection);
        }

        private void setViewDirection(GameObject gameObject, ViewDirection viewDirection)
        {
            gameObject.GetComponent<Movement>().Turn(viewDirection);
        }

        private void setServerPosition(GameObject gameObject, float x, float y, float axisRawHorizontal, float axisRawVertical)
        {
            var movement = gameObject.GetComponent<Movement>();

            // The axis is stored too, so a network-controlled part animates walking in that
            // direction.
            movement.ServerPosition = new Vector3(x, y, 0);
            movement.AxisRawHorizontal = axisRawHorizontal;
            movement.AxisRawVertical = axisRawVertical;
        }

        private void setSpriteRendererEnabled(GameObject gameObject, bool enabled)
        {
            if (gameObject == null)
            {
                return;
            }

            var renderer = gameObject.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.enabled = enabled;
            }

            // Movement.Update turns the SpriteRenderer on or off every frame from its direction
            // flags. The flags have to change as well, or this renderer change would be undone on
            // the next frame.
            gameObject.GetComponent<Movement>().SetRendererActive(enabled);
        }

        private void setSpriteRendererOrderInLayer(GameObject gameObject, int orderInLayer)
        {
            if (gameObject == null)
            {
                return;
            }

            // Parts without a Renderer are left alone.
            var renderer = gameObject.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.sortingOrder = orderInLayer;
            }
        }
    }
}
