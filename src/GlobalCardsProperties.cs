/*
 * Keeps the name curves set in the inspector and hands them out through a static accessor tied to
 * the instance that last ran Awake. Heroes get one curve, and the three unit affiliations share
 * the other.
 */
using UnityEngine;
public class GlobalCardsProperties : MonoBehaviour
{
    [SerializeField] AnimationCurve _unitNameCurve;
    [SerializeField] AnimationCurve _heroNameCurve;

    static GlobalCardsProperties instance;

    void Awake()
    {
        instance = this;
    }
    
    public static AnimationCurve GetNameCurve( Card.Affiliation affiliation_ )
    {
        // Returns null until some instance's Awake has assigned the static field.
        if ( RWUtils.IsNull( instance, "1" ) )
            return null;

        return instance.GetNameCurve_Internal( affiliation_ );
    }

    public AnimationCurve GetNameCurve_Internal( Card.Affiliation affiliation_ )
    {
        AnimationCurve resultCurve_ = null;
        
        // Any affiliation that is not listed below leaves the result null.
        switch( affiliation_ )
        {
            case Card.Affiliation.Hero:
                resultCurve_ = _heroNameCurve;
                break;
            
            case Card.Affiliation.Agility:
            case Card.Affiliation.Intelligence:
            case Card.Affiliation.Strength:
                resultCurve_ = _unitNameCurve;
                break;
        }

        return resultCurve_;
    }
}
