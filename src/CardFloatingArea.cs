/*
 * Exposes the latest awakened instance's transform through a static field.
 */
using ZalteNia;
using UnityEngine;

public class CardFloatingArea : MonoBehaviour {

    public static Transform MyTransform = null;

    void Awake() {
        MyTransform = transform;
    }
}
