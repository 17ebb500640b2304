/*
 * One line of a text asset is shown at a time in a UI Text, advancing on each left click. The text
 * box is hidden once currentLine passes endAtLine.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextImporter : MonoBehaviour
{
    public GameObject textBox;
    public Text theText;

    public TextAsset textFile;
    public string[] textLines;

    public int currentLine;
    public int endAtLine;

    // Start is called before the first frame update
    void Start()
    {
        if (textFile != null)
        {
            textLines = (textFile.text.Split('\n'));
        }
        if (endAtLine == 0)
        {
            // An endAtLine of 0 means the last line, so four lines give an endAtLine of 3.
            endAtLine = textLines.Length - 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        theText.text = textLines[currentLine];
        if (Input.GetMouseButtonDown(0))
        {
            currentLine += 1;
        }
        if (currentLine > endAtLine)
        {
            textBox.SetActive(false);
        }
    }

}
