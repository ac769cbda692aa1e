/*
 * Wraps one spawned effect GameObject so it can be reused. Activate attaches it to a parent,
 * resets its local transform from the prefab, enables it and restarts its TimedEmit children.
 * Deactivate parks it hidden under the UI root.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectInstance
{
    public GameObject myGameObject = null;
    Transform _myTransform = null;
    GameObject _myPrefab = null;

#region Behaviour
    List<TimedEmit> _timedEmits = new List<TimedEmit>();

    public EffectInstance(GameObject gameObject_, GameObject prefab_)
    {
        if (gameObject_.IsNull("1 gameObject_"))
        {
            return;
        }

        // Only TimedEmit components that exist and are enabled at construction are kept, so
        // components added or enabled later are not restarted by Activate.
        _timedEmits = gameObject_.GetComponentsInChildren<TimedEmit>().ToList().FindAll(item_ => item_ && item_.enabled);

        myGameObject = gameObject_;
        _myTransform = gameObject_.transform;
        _myPrefab = prefab_;
    }
#endregion

    /// <summary>
    /// Lets a caller tell whether the wrapped object has gone, for example after a scene change.
    /// </summary>
    public bool IsGameObjectStillExists => myGameObject.IsValid();

    /// <summary>
    /// Must be called fom the main thread only!
    /// </summary>
    public virtual void Activate(Transform parent_)
    {
        if (myGameObject.IsNull("1 myGameObject"))
        {
            return;
        }
        if (_myTransform.IsNull("2 _myTransform"))
        {
            return;
        }

        _myTransform.SetParent(parent_);
        // Copying the prefab's local values undoes any offset left from an earlier use, so each
        // activation starts from the prefab's pose under the new parent.
        _myTransform.CopyLocalFrom(_myPrefab.transform);

        myGameObject.SetActive(true);

        // Restarted after SetActive so the emitters start on an already active object.
        ResetTimedEmitsScripts();
    }

    /// <summary>
    /// Must be called fom the main thread only!
    /// </summary>
    public virtual void Deactivate()
    {
        if (myGameObject.IsNull("1 myGameObject"))
        {
            return;
        }
        if (_myTransform.IsNull("2 _myTransform"))
        {
            return;
        }

        // An instance that is already inactive is left where it is, which makes repeated
        // Deactivate calls harmless.
        if (myGameObject.activeSelf == false)
        {
            return;
        }

        // Parked under the UI root and moved to Constants.OUT_OF_VIEW before disabling, so it
        // stays off screen until the next Activate reparents it.
        _myTransform.SetParent(RWUIRoot.GetTransform());
        _myTransform.position = Constants.OUT_OF_VIEW;
        myGameObject.SetActive(false);
    }

    void ResetTimedEmitsScripts()
    {
        if (_timedEmits.IsNull("1 _timedEmits"))
        {
            return;
        }

        _timedEmits.ForEach(item_ => item_.Restart());
    }
}
