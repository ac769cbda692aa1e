using UnityEngine;

// Simple script to animate a few MeshAtlas objects for a demo
public class MeshAtlasExampleScript : MonoBehaviour
{
    public MeshAtlas box;
    public MeshAtlas floor;
    public MeshAtlas stairs;
    public MeshAtlas man;
    public MeshAtlas cross;

    private float a = 1;
    private float r = 1;
    private float g = 1;
    private float b = 1;
    private float s = 1;

    void Start() // Use this for initialization
    {
    }

    void Update() // Update is called once per frame
    {
        // Rotate slowly
        transform.Rotate(0, 0.1f, 0);

        // Animate the box scale
        a = 1 + 0.2f * Mathf.Sin(Time.time * 4);
        // Scale swings between 0.8 and 1.2.
        box.scale = new Vector3(a, a, a);

        // Animate the stair color
        r = 1 + Mathf.Sin(Time.time * 4);
        g = 1 + Mathf.Sin(Time.time * 5);
        b = 1 + Mathf.Sin(Time.time * 6);
        // Each channel spans 0 to 2, and the different frequencies keep the channels out of step.
        stairs.color = new Color(r, g, b);

        // Swap the cross sprite
        s = Mathf.Sin(Time.time * 4);
        // The sprite flips every quarter pi seconds, about 0.79 s; exactly zero picks red.
        if (s > 0)
        {
            cross.spriteName = "orange_texture";
        }
        else
        {
            cross.spriteName = "red_texture";
        }
    }
}
