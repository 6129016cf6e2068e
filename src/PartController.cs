/*
 * Controls one colorable region, meaning its number label, mosaic overlay and click collider, all
 * driven by the shared SubTextureMsg it receives from CanvasController.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class PartController : MonoBehaviour
{
    public RectTransform num;
    public RectTransform mosaic;
    public PolygonCollider2D polygonCol;
    public CanvasController root;
    public SubTextureMsg subTextureMsg;

    //数字显示阈值
    private const float NUM_SHOW_THRESHOLD = 0.2f;
    private bool m_inited;


    public void Init(SubTextureMsg subTextureMsg)
    {
        this.subTextureMsg = subTextureMsg;
        // On the first Init m_inited is still false, so the SetActive call inside ResetState does
        // nothing; CanvasController calls SetActive(false) again after Init.
        ResetState();

        m_inited = true;
        GetComponent<SVGImporter.SVGImage>().color = Color.white;
    }

    private void Update()
    {
        if(!m_inited)
        {
            return;
        }

        ShowNum();
    }

    private void ShowNum()
    {
        if(!m_inited)
        {
            return;
        }
        // The label shows only while the region is unfinished and its world width exceeds 0.2; for
        // example width 100 at lossy scale 0.001 gives 0.1, so it stays hidden.
        num.gameObject.SetActive(subTextureMsg.FinishIndex < 0 && num.lossyScale.x * num.sizeDelta.x > NUM_SHOW_THRESHOLD);
    }

    public void SetActive(bool show)
    {
        if (!m_inited)
        {
            return;
        }

        bool active = subTextureMsg.FinishIndex < 0 && show;
        mosaic.gameObject.SetActive(active);
        polygonCol.enabled = active;
    }

    //点击上色
    public void Click(out int showIndex, out float progress)
    {
        // Hides the region, stamps its completion order in the shared TextureMsg, then reports its
        // ShowNum and its group's new progress.
        SetFinish();
        root.MTextureMsg.SetFinish(subTextureMsg);
        showIndex = subTextureMsg.ShowNum;
        progress = root.MTextureMsg.GetProcessOfGroup(subTextureMsg.GroupId);
    }

    public void SetFinish()
    {
        gameObject.SetActive(false);
    }

    public void ResetState()
    {
        gameObject.SetActive(true);
        SetActive(false);
    }
}
