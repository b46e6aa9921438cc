/*
 * Keeps an NPC out of terrain sideways: when its character controller hits the terrain layer and
 * the contact lies closer than the NPC's radius, the NPC is moved to a new position.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp]
[Hotfix(flag = HotfixFlag.Stateless)]
public class CharacterCollider : MonoBehaviour
{
    Transform myTransform;
    public CBaseNpc pNpc;

    void Awake()
    {
        myTransform = transform;
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        int nHitObjLayer = hit.gameObject.layer;
        if (nHitObjLayer == (int)GameLayer.eTerrainIndex)
        {
            // Uses the character's own height so that the distance check below is horizontal only.
            Vector3 v3HitPos = new Vector3(hit.point.x, myTransform.position.y, hit.point.z);
            float distance = Common.Get2DVecter3Length(myTransform.position, v3HitPos);
            float radius = pNpc.CharacterRadius;

            if (distance < radius)
            {
                pNpc.SetPosition(Common.GetRayPosition(v3HitPos, myTransform.position, radius), false);
            }

        }
    }
}
