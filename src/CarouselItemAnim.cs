/*
 * Enlarges or restores one carousel item as its Toggle changes. Toggle(true) tweens the
 * RectTransform to 1.15 times the size captured in Awake and shifts it left by desfase;
 * Toggle(false) tweens it back and shifts it right. Awake applies the toggle's starting state
 * once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CarouselItemAnim : MonoBehaviour
{
    RectTransform rtComponent;
    Vector2 originalSize;
    Toggle toggleComponent;
    private float desfase = 43.2f;

    private void Awake()
    {
        rtComponent = GetComponent<RectTransform>();
        toggleComponent = GetComponent<Toggle>();
        originalSize = rtComponent.sizeDelta; // Just after reset, can be nothing
        Toggle(toggleComponent.isOn);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void Expand()
    {
        rtComponent.DOSizeDelta(originalSize * 1.15f, 0.3f, false);
        // The shift is relative and immediate, while the size tweens over 0.3 s. Each call moves
        // the item again, so two Expand calls in a row move it 86.4 left.
        rtComponent.anchoredPosition -= new Vector2(desfase, 0);
    }
    void Contract()
    {
        rtComponent.DOSizeDelta(originalSize, 0.3f, false);
        rtComponent.anchoredPosition += new Vector2(desfase, 0);
    }

    public void Toggle(bool isActive)
    {
        if (isActive)
        {
            Expand();
        }
        else
        {
            Contract();
        }
    }
}
