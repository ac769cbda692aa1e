// Stand-in for the Unity engine: PrimitiveType, the built-in shapes of GameObject.CreatePrimitive.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5
    }
}
