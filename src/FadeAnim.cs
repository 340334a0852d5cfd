/*
 * Fades the assigned CanvasGroup in over 0.5 s whenever this object is enabled. DeactivateObj
 * switches off its input at once, fades it out over 0.5 s and deactivates its GameObject when the
 * tween completes.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(CanvasGroup))]
public class FadeAnim : MonoBehaviour
{
    public CanvasGroup parentPanel;

    void Start()
    {

    }

    private void OnEnable()
    {
        ShowMainUI();
    }

    void HideMainUI()
    {
        // Deactivating on completion lets a later SetActive(true) fire OnEnable again and fade the
        // panel back in.
        parentPanel.DOFade(0, 0.5f).OnComplete(() => { this.parentPanel.gameObject.SetActive(false); });
        parentPanel.interactable = false;
        parentPanel.blocksRaycasts = false;
    }

    void ShowMainUI()
    {
        parentPanel.DOFade(1, 0.5f);
        parentPanel.interactable = true;
        parentPanel.blocksRaycasts = true;
    }

    public void DeactivateObj()
    {
        HideMainUI();
    }
}
