/*
 * Writes value_ into the _Loader shader property of the assigned renderer's own material instance.
 */
using UnityEngine;

    public class RWBar : MonoBehaviour
    {
        [SerializeField]
        MeshRenderer _meshRenderer;

        public void SetValue (float value_)
        {
            Material material = RWUtils.Get(_meshRenderer, "1", x=>x.material);
            RWUtils.Do( material , "2", x => x.SetFloat("_Loader", value_));
        }
    }
