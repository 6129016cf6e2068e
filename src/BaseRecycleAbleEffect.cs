/*
 * Runs the overridable doEffect once at Start and the overridable reset when the object is
 * destroyed.
 */
using UnityEngine;

/// <summary>
/// Destroy/Reset After Play.
/// </summary>
public abstract class BaseRecycleAbleEffect : MonoBehaviour {
    protected virtual void doEffect() {

    }

    private void Start() {
        doEffect();
    }

    private void OnDestroy() {
        reset();
    }

    public virtual void reset() {
    }
}
