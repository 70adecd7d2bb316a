/*
 * Text-entry level: Start moves the input field into the shared UI and places it at a fixed world
 * point. Tapping "确定" compares the entered text against a fixed digit string.
 */
using UnityEngine;
using Lean.Touch;
using System;
using UnityEngine.UI;

public class Level_21 : BaseLevel
{
    public RectTransform inputField;
    public Text result;

    protected override void Start()
    {
        base.Start();
        // Passing false keeps the field's local layout under the new parent instead of its world
        // placement.
        inputField.SetParent(GameObject.Find("PlaceHolder").transform, false);
        RectTransform rect = GameObject.Find("Canvas").GetComponent<RectTransform>();
        // World point (-1.25, -3.6) is converted through the main camera to a position inside the
        // Canvas.
        inputField.localPosition = MyUtils.WorldToUGUIPosition(rect, mainCamera, new Vector3(-1.25f, -3.6f, 0));
    }

    public override void onDrag(GameObject obj, LeanFinger finger)
    {
        
    }

    public override void onTap(GameObject obj, LeanFinger finger)
    {
        if(obj.name.Equals("确定"))
        {
            Debug.Log("........result=" + result.text);
            // The comparison is exact, so any extra or missing character counts as wrong.
            if("98754321".Equals(result.text))
            {
                AnswerCorrect();
            }
            else
            {
                AnswerError(1);
            }
        }
        else
        {
            AnswerError(1);
        }
    }

    public override void onSwipe(GameObject obj, LeanFinger finger)
    {
        
    }

    void OnDestroy()
    {
        // The field now sits under PlaceHolder rather than this object, so it is destroyed here
        // together with the level.
        Destroy(inputField.gameObject);
    }
}
