// Stand-in for the Unity engine: MeshRenderer, the renderer of the mesh in the object's MeshFilter (draws
// nothing); its bounds are those of that mesh.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
        protected override Bounds LocalBounds()
        {
            MeshFilter filter = gameObject == null ? null : gameObject.GetComponent<MeshFilter>();
            if (filter != null && filter.sharedMesh != null)
            {
                return filter.sharedMesh.bounds;
            }
            return base.LocalBounds();
        }
    }
}
