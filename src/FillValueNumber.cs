using UnityEngine;
using UnityEngine.UI;

public class FillValueNumber : MonoBehaviour
{

    public Image TargetImage;

    // Update is called once per frame
    void Update()
    {
	float fillValue = TargetImage.fillAmount *100f;

	// A fillAmount of 0.456 shows as "46"; this object needs a Text component.
	gameObject.GetComponent<Text>().text = fillValue.ToString("F0");
    }

}
