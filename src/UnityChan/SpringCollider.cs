/*
 * Stores a collider radius and draws it as a green wire sphere while the object is selected.
 */
using UnityEngine;

namespace UnityChan
{
    public class SpringCollider : MonoBehaviour
    {

        //	コライダーの半径
        public float radius = 0.5f;

        //オブジェクト選択時にコライダーの大きさを表示
        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(transform.position, radius);
        }

    }
}
