/*
 * Base component holding a position and an active flag. Reset zeroes the position, the other hooks
 * are empty, and State checks vertical distance.
 */
using UnityEngine;

namespace Telretor.Application.Generators
{
    public class Components : MonoBehaviour
    {
        [Header("Component references")]
        public Controller controller;

        [Header("Component settings")]
        public bool isActive;
        public Vector3 position;

        public virtual void Reset() { position.x = 0f; position.y = 0f; position.z = 0f; }
        public virtual void Create() { }
        public virtual void ResetAlternate() { }
        public virtual void CreateAlternate() { }
        public virtual void ResetSecondary() { }
        /// <summary>
        /// Example: position.y 10, hz at y 12 and content at y 4 give |10 - 8| = 2, which is true
        /// only if isActive and ic.tv exceeds 2.
        /// </summary>
        public virtual bool State() { return isActive && Math.Abs(position.y - (controller.hz.transform.position.y - controller.ie.content.transform.position.y)) < controller.ic.tv; }
        public virtual Vector3 GetPosition() { return position; }
    }
}
