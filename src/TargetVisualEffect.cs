using UnityEngine;

public class TargetVisualEffect : MonoBehaviour
{
	[SerializeField]
	Transform _target;
	[SerializeField]
	Vector3 _localPositionOffset;


	#region Set

	/// <summary>
	/// Set position of the target
	/// </summary>
	/// <param name="position_"> position targeted relative to this game object</param>
	public void SetTargetPosition(Vector3 position_)
	{
		if (_target == null)
		{
			RWDebug.LogError("TargetVisualEffect.SetTargetPosition: _target is null!");
			return;
		}

		// The offset is added in this object's local axes. The result lands on position_ only when
		// _target's parent shares this object's space.
		var localPosition = transform.InverseTransformPoint(position_);
		localPosition += _localPositionOffset;
		_target.localPosition = localPosition;
	}

	#endregion
}
