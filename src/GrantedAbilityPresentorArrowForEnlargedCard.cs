/*
 * Shows or hides one arrow object through static calls on the instance that last ran Awake. Show
 * also moves this object, and the arrow with it when the arrow is a child.
 */
using UnityEngine;

public class GrantedAbilityPresentorArrowForEnlargedCard : MonoBehaviour
{
    [SerializeField] GameObject _arrow;

    static GrantedAbilityPresentorArrowForEnlargedCard instance;

    void Awake()
    {
        instance = this;
    }

    public static void Show( Vector3 position_ )
    {
        RWUtils.Do( instance, "1", delegate( GrantedAbilityPresentorArrowForEnlargedCard x )
        {
            RWUtils.SetActiveWithLog( x._arrow, true, "2" );
            // The arrow is switched on before the move, so it becomes active and is placed within
            // the same call.
            x.transform.position = position_;
        } );
    }

    public static void Hide()
    {
        RWUtils.Do( instance, "1", delegate( GrantedAbilityPresentorArrowForEnlargedCard x )
        {
            RWUtils.SetActiveWithLog( x._arrow, false, "2" );
        } );
    }
}
