/*
 * Declares an empty Unity component that adds no fields or behavior.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour
{
    public T4MPlantObjSC()
    {
    }
}
