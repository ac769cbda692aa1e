/*
 * Shows a floating power-point change such as "+3" or "-2", colored green or red. Each call shows
 * the text, starts a fade-out, and replays the position and scale tweens. A timer set to the
 * position tween's duration then puts the text back at the local position recorded in Awake and
 * hides its renderer.
 */
using TMPro;
using UnityEngine;

namespace ZalteNia
{
    public class PowerPointsChangeAnimator : MonoBehaviour
    {
        TweenPosition _tweenPositon;
        TweenScale _tweenScale;
        TextMeshPro _textMesh_power_points;
        MeshRenderer _mesh_text;
        Vector3 _start_positoin;

        void Awake()
        {
            _tweenPositon = GetComponent<TweenPosition>();
            _tweenScale = GetComponent<TweenScale>();
            _textMesh_power_points = GetComponent<TextMeshPro>();
            _start_positoin = transform.localPosition;

            if ( RWUtils.IsValid( _textMesh_power_points, "20 _textMesh_power_points" ) )
                _mesh_text = _textMesh_power_points.GetComponent<MeshRenderer>();
        }

        public int Value
        {
            get
            {
                // Returns 0 when there is no text component. Otherwise it parses the displayed
                // text, passing -1 as the second argument.
                if ( RWUtils.IsNull( _textMesh_power_points, "30 _textMesh_power_points" ) )
                    return 0;

                return RWJsonUtil.ToInt( _textMesh_power_points.text, -1 );
            }
        }

        public void AnimateChange( int amount_ )
        {
            // A zero change shows nothing.
            if ( amount_ == 0 )
                return;

            if ( RWUtils.IsValid( _mesh_text, "40 _mesh_text" ) )
                _mesh_text.enabled = true;

            Color textColor_ = Color.white;

            string prefix_ = string.Empty;

            if ( amount_ > 0 )
            {
                prefix_ = "+";
                textColor_ = Color.green;
            }
            else
            {
                textColor_ = Color.red;
            }

            if ( RWUtils.IsValid( _textMesh_power_points, "58 _textMesh_power_points" ) )
            {
                // Only positive values get an explicit "+". Negative numbers already carry their
                // minus sign, so -2 shows as "-2".
                _textMesh_power_points.text = prefix_ + amount_;
            
                _textMesh_power_points.color = textColor_;

                _textMesh_power_points.alpha = 1.0f;
                // The fade lasts as long as the position tween, so the text fades while it moves.
                RWUtils.TweenAlpha( _textMesh_power_points, false, _tweenPositon.duration, null );
            }

            float waitTime_ = 0.0f;

            if ( RWUtils.IsValid( _tweenPositon, "68 _tweenPositon" ) )
            {
                // Resetting first lets a new change restart an animation that is already running.
                _tweenPositon.ResetToBeginning();
                _tweenPositon.PlayForward();

                _tweenScale.ResetToBeginning();
                _tweenScale.PlayForward();

                // Without a position tween the wait stays 0, and the reset timer is scheduled with
                // no delay.
                waitTime_ = _tweenPositon.duration;
            }

            GameManager.GMSetTimer( delegate 
            { 
                if ( RWUtils.IsNull( transform, "")) 
                    return; 
                
                // Restoring the start position readies the text for the next change.
                transform.localPosition = _start_positoin;
                
                if ( RWUtils.IsValid( _mesh_text, "78 _mesh_text" ) )
                    _mesh_text.enabled = false;

            }, waitTime_ );
        }
    }
}
