/*
 * Picks sprites from Images by index. Set puts one on this object's Image and ignores any
 * out-of-range index, while Get clamps the index into range.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteManager : MonoBehaviour
{
	public Sprite[] Images;

    void Start()
    {
        
    }

	public void Set(int index)
	{
		if(index < 0)
		{
			return;
		}

		if(index >= Images.Length)
		{
			return;
		}

		GetComponent<Image>().sprite = Images[index];
	}

	public Sprite Get(int index)
	{
		if(index < 0)
		{
			index = 0;
		}
		if(index >= Images.Length)
		{
			// With an empty array this yields -1, and the read below throws.
			index = Images.Length -1;
		}

		return Images[index];
	}
}
