/*
 * Pops up a signed, coloured number that moves along a position tween and fades out, then hides it
 * and returns it to its start position. Value reads back the last number shown.
 */
namespace Game 
{
	using UnityEngine;
	using TMPro;

	public class PowerPointsChangeAnimator : MonoBehaviour {
		
		TweenPosition _tweenPositon;
		TextMeshPro   _textMesh_power_points;
		MeshRenderer  _mesh_text;
		
		Vector3 _start_positoin;
		
		void Awake () 
		{	
			_tweenPositon = GetComponent<TweenPosition>();
			_textMesh_power_points = GetComponent<TextMeshPro>();
			_start_positoin = transform.localPosition;
			if(RWUtils.IsValid(_textMesh_power_points, "20 _textMesh_power_points"))
			_mesh_text = _textMesh_power_points.GetComponent<MeshRenderer>();
		}

		public int Value
		{
			get
			{
				if(RWUtils.IsNull(_textMesh_power_points, "30 _textMesh_power_points"))
					return 0;

				return JsonUtil.ToInt( _textMesh_power_points.text );
			}
		}


		public void AnimateChange(int amount_)
		{
			// A change of zero shows nothing.
			if (amount_ == 0) return;
			
			if(RWUtils.IsValid(_mesh_text, "40 _mesh_text"))
			_mesh_text.enabled = true;
			
			Color text_color = Color.white;
			string amount = "";
			
			// A positive value gets an explicit plus and green. A negative one already carries its
			// minus from the int, so only the colour changes: 3 shows +3 in green, -2 shows -2 in
			// red.
			if(amount_ > 0) {
				
				amount = "+" ;
				text_color = Color.green;
				
			} else {
				
				text_color = Color.red;
			}
			
			if(RWUtils.IsValid(_textMesh_power_points, "58 _textMesh_power_points"))
			{
				_textMesh_power_points.text = amount + amount_;

				_textMesh_power_points.color = text_color;
				_textMesh_power_points.alpha = 1;
				RWUtils.TweenAlpha(_textMesh_power_points, false, _tweenPositon.duration);
			}

			float animationDuration = 0;
			
			if(RWUtils.IsValid(_tweenPositon, "68 _tweenPositon"))
			{
				_tweenPositon.ResetToBeginning();
				_tweenPositon.PlayForward();
				// The same duration drives the fade and the reset timer. If the tween is missing,
				// the timer fires with zero delay.
				animationDuration = _tweenPositon.duration;
			}
			
			GameManager.GMSetTimer(() => 
			{
				transform.localPosition = _start_positoin;
				
				if(RWUtils.IsValid(_mesh_text, "78 _mesh_text"))
				_mesh_text.enabled = false;
				
			}, animationDuration);
		}
		
	}
}
