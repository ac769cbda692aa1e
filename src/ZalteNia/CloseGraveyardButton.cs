/*
 * A 3D button that closes the graveyard it was shown for. Show stores the graveyard, registers the
 * button with the menus camera and restores the local position captured in Awake; Hide unregisters
 * it and parks it out of view. _bCanBeClicked allows one click per Show.
 */
using ZalteNia;
using TMPro;
using UnityEngine;

namespace ZalteNia
{
public class CloseGraveyardButton : Button3DBase
{
    [SerializeField] private TextMeshPro textMesh_label;
    private bool _bCanBeClicked = true;
    
    private static CloseGraveyardButton instance;
    UserGraveyard _currentGraveyard;
    /// <summary>
    /// Static, captured by Awake and restored by each Show after Hide moved the world position
    /// away.
    /// </summary>
    private static Vector3 defaultPosition_ = Vector3.zero;    

    protected override void Awake()
    {
        base.Awake(); 
        instance = this;
        defaultPosition_ = transform.localPosition;
    }
    
    protected override void Start()
    {
        base.Start();
        Hide();
    }

    public static void Show(UserGraveyard forGraveyard_)
    {
        if (RWUtils.IsNull(instance, "1")) return;
        if (RWUtils.IsNull(forGraveyard_, "2")) return;
            
        MenusCamera.AddGameObject(instance.gameObject);
        instance._bCanBeClicked = true;
        instance._currentGraveyard = forGraveyard_;
        instance.ShowImplement(true);
        instance.transform.localPosition = defaultPosition_;
    }

    public static void Hide()
    {
        if (RWUtils.IsNull(instance, "1")) return;
            
        MenusCamera.RemoveGameObject(instance.gameObject);
        instance.ShowImplement(false);
        instance.transform.position = Constants.OUT_OF_VIEW;
    }

    private void OnClick()
    {
        if (RWUtils.IsNull(instance, "1")) return;
        if (RWUtils.IsNull(instance._currentGraveyard, "2")) return;

        if(_bCanBeClicked == false) return;

        _bCanBeClicked = false;
        
        Hide();
        instance._currentGraveyard.Close();
    }
}
}
