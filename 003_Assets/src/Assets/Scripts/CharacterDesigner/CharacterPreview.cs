/*
 * Holds the designer preview's part objects, whose Body, Hair and Eyes entries the designer
 * controller reskins.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CharacterDesigner
{
    public class CharacterPreview: MonoBehaviour
    {
        public GameObject Body;
        public GameObject Feet;
        public GameObject Legs;
        public GameObject Torso;
        public GameObject Hair;
        public GameObject Eyes;
    }
}
