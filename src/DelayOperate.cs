/*
 * Schedules delayed activation and later deactivation of GameObjects when this component is
 * enabled. For each entry with a positive spawnDelay and an object, a Delay component is added to
 * one shared static GameObject, so the timers run independently of this object. Each Delay hides
 * its target, shows it after spawnDelay, optionally hides it again after recycleDelay, and then
 * removes itself.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Serialization;

public class DelayOperate : MonoBehaviour
{
    [Header("子节点用这个")]
    public Operate[] OperateArr;
    [Serializable]
    public class Operate
    {
        [Header("延时销毁（大于0有效）")]
        public float recycleDelay;

        [Header("延时出现（大于0有效）")]
        public float spawnDelay;
        [Header("操作对象")]
        public GameObject obj;
    }

    static GameObject delayObj;

    void OnEnable()
    {
        if (OperateArr == null)
            return;

        // Created once and reused by every DelayOperate; Unity's null check recreates it if it has
        // been destroyed.
        if (delayObj == null)
            delayObj = new GameObject("delay_effects");

        foreach (var item in OperateArr)
        {
            if(item.spawnDelay > 0 && item.obj != null)
            {
                Delay d = delayObj.AddComponent<Delay>();

                d.obj = item.obj;
                d.spawnDelay = item.spawnDelay;
                d.recycleDelay = item.recycleDelay;

                d.StartOperate();
            }
        }
    }


    // Use this for initialization
    void Start()
    {

    }
}

public class Delay : MonoBehaviour
{
    public GameObject obj;
    public float recycleDelay;
    public float spawnDelay;

    public void StartOperate()
    {
        obj.SetActive(true);

        if (spawnDelay > 0)
        {
            obj.SetActive(false);
            // Invoke looks methods up by name, so renaming spawn or recycle silently stops the
            // timers.
            Invoke("spawn", spawnDelay);
        }
        else if (recycleDelay > 0)
        {
            Invoke("recycle", recycleDelay);
        }
    }

    private void spawn()
    {
        if (obj == null)
        {
            Destroy(this);
            return;
        }

        obj.SetActive(true);
        if (recycleDelay > 0)
        {
            Invoke("recycle", recycleDelay);
        }
        else
        {
            Destroy(this);
        }
    }

    private void recycle()
    {
        if (obj == null)
        {
            Destroy(this);
            return;
        }

        obj.SetActive(false);
        Destroy(this);
    }

    void OnDestroy()
    {
        CancelInvoke();
    }
}
