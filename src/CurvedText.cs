/*
 * Bends a TextMeshPro text along an AnimationCurve. Each visible character's quad is moved so that
 * its baseline midpoint sits on the curve, scaled by CurveScale, and it is rotated to match the
 * curve's slope there. Warping runs from Initiate, from OnEnable when BWorkOnEnabled is set, and
 * on every update tick while BWorkOnUpdate keeps the component registered with RWUpateFuncitons.
 * Awake must run first because it caches the text component that WarpText reads. Each pass
 * rebuilds the mesh before editing it, so warps do not pile up.
 */
using UnityEngine;
using TMPro;

[DisallowMultipleComponent]
public class CurvedText : MonoBehaviour, IRWUpdate
{
    private TMP_Text m_TextComponent;
	/// <summary>
	/// The default curve has two humps, going 0, 2, 0, 2, 0 at x of 0, 0.25, 0.5, 0.75 and 1,
	/// before it is multiplied by CurveScale.
	/// </summary>
	public AnimationCurve VertexCurve = new AnimationCurve(new Keyframe(0,0), new Keyframe(0.25f,2), new Keyframe(0.5f, 0), new Keyframe(0.75f, 2), new Keyframe(1, 0));
	public float CurveScale;
	/// <summary>
	/// Local horizontal span, centred on the text's origin, that is mapped onto the curve's 0 to 1
	/// domain.
	/// </summary>
	public float Width;

	public bool BWorkOnEnabled;
	public bool BWorkOnUpdate;

	#region Unity
	
    void Awake()
    {
        m_TextComponent = gameObject.GetComponent<TMP_Text>();

		if (BWorkOnUpdate)
		{
			RWUpateFuncitons.RWStartUpdating(this);
		}
    }

    /// <summary>
    /// Also reachable from the component's context menu in the editor, so the warp can be previewed
    /// without entering play mode.
    /// </summary>
    [ContextMenu("Initiate")]
    public void Initiate()
    {
		// The zero checks only log warnings, and only when the rect transform is valid; WarpText
		// runs in every case.
		if (RWUtils.IsValidLog(RWUtils.Get(m_TextComponent, x => x.rectTransform)))
		{
			if (CurveScale == 0f)
			{
				RWDebug.LogWarning("CurveScale is 0!");
			}
			if (Width == 0f)
			{
				RWDebug.LogWarning("Width is 0!");
			}
		}

		WarpText();
    }

    void OnEnable()
    {
		if (BWorkOnEnabled)
		{
			WarpText();
		}

		if (BWorkOnUpdate)
		{
			RWUpateFuncitons.RWStartUpdating(this);
		}
    }

    private void OnDisable()
    {
        if (BWorkOnUpdate)
        { 
	        RWUpateFuncitons.RWStopUpdating(this);
		}
    }
    #endregion
	
	#region IRWUpdate
	public bool IsUpdating { get; set; }
	public void RWUpdate()
	{
		WarpText();
	}
	#endregion

	void WarpText()
    {
		// Also guards the update and OnEnable paths, so a disabled component never touches the
		// mesh.
		if (!isActiveAndEnabled)
		{
			return;
		}

		if (RWUtils.IsNull(VertexCurve, "VertexCurve"))
		{
			return;
		}
		if (RWUtils.IsNull(m_TextComponent, "m_TextComponent"))
		{
			return;
		}

		// With Clamp, characters outside -Width/2..Width/2 take the first or last key's value.
		VertexCurve.preWrapMode = WrapMode.Clamp;
		VertexCurve.postWrapMode = WrapMode.Clamp;

        m_TextComponent.havePropertiesChanged = true; // Need to force the text object to be updated.
        m_TextComponent.ForceMeshUpdate();
		var textInfo = m_TextComponent.textInfo;
        int characterCount = textInfo.characterCount;

		// For example, Width 10 gives bounds -5..5, and a character centred at x = 2.5 maps to
		// (2.5 + 5) / 10 = 0.75 on the curve.
		float boundsMinX = -Width / 2f;
		float boundsMaxX = Width / 2f;

		for (int i = 0; i < characterCount; i++)
        {
			// Skips indices beyond the characterInfo array in case characterCount is larger than
			// the array.
			if (textInfo.characterInfo.Length < i + 1)
			{
				continue;
			}

			// Characters that are not rendered are skipped, because they have no quad to move.
			if (!textInfo.characterInfo[i].isVisible)
			{
				continue;
			}

			// Each character owns four consecutive vertices starting at vertexIndex, in the vertex
			// array of the sub-mesh for its material.
			int vertexIndex = textInfo.characterInfo[i].vertexIndex;
			int meshIndex = textInfo.characterInfo[i].materialReferenceIndex;

			Vector3[] vertices = textInfo.meshInfo[meshIndex].vertices;

			// Averages the x of vertices 0 and 2 to get the horizontal centre and pairs it with
			// the line's baseline y, giving the pivot for the rotation.
			Vector3 charMidBasline = new Vector2((vertices[vertexIndex + 0].x + vertices[vertexIndex + 2].x) / 2, textInfo.characterInfo[i].baseLine);

			// Moves the quad so its pivot is at the origin, so that the rotation below turns it
			// about its own baseline midpoint.
			vertices[vertexIndex + 0] += -charMidBasline;
			vertices[vertexIndex + 1] += -charMidBasline;
			vertices[vertexIndex + 2] += -charMidBasline;
			vertices[vertexIndex + 3] += -charMidBasline;

			float width = (charMidBasline.x - boundsMinX) / (boundsMaxX - boundsMinX);
			// A second sample a tiny step further along the curve, used to estimate its slope.
			float curveX = width + 0.0001f;

			float curveY = VertexCurve.Evaluate(width) * CurveScale;
			float p2y = VertexCurve.Evaluate(curveX) * CurveScale;

			Vector3 horizontal = new Vector3(1, 0, 0);
			// Maps curveX back to local x, so the tangent spans 0.0001 * Width horizontally and
			// the height difference between the two samples.
			Vector3 tangent = new Vector3(curveX * (boundsMaxX - boundsMinX) + boundsMinX, p2y) - new Vector3(charMidBasline.x, curveY);

			// Acos gives the unsigned angle between the tangent and +x in radians (0..π), which is
			// converted to degrees.
			float dot = Mathf.Acos(Vector3.Dot(horizontal, tangent.normalized)) * 57.2957795f;
			Vector3 cross = Vector3.Cross(horizontal, tangent);
			// Acos loses the sign, so the cross product's z restores it. A rising curve gives a
			// positive angle; a falling one gives 360 - angle, for example 315 for a 45° descent.
			float angle = cross.z > 0 ? dot : 360 - dot;
			// Rotates about the origin first, then lifts the character by the curve height.
			var matrix = Matrix4x4.TRS(new Vector3(0, curveY, 0), Quaternion.Euler(0, 0, angle), Vector3.one);

			vertices[vertexIndex + 0] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 0]);
			vertices[vertexIndex + 1] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 1]);
			vertices[vertexIndex + 2] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 2]);
			vertices[vertexIndex + 3] = matrix.MultiplyPoint3x4(vertices[vertexIndex + 3]);

			// Moves the quad back to its original x and baseline, now raised by curveY and tilted.
			vertices[vertexIndex + 0] += charMidBasline;
			vertices[vertexIndex + 1] += charMidBasline;
			vertices[vertexIndex + 2] += charMidBasline;
			vertices[vertexIndex + 3] += charMidBasline;
		}

		// Upload the mesh with the revised information
		m_TextComponent.UpdateVertexData();
	}
}
