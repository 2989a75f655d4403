/*
 * Declares an empty body part type with no fields or behavior.
 */
using UnityEngine;

namespace BODY{
    public class BodyPart
    {
        public BodyPart()
        {
        }
    }
}
