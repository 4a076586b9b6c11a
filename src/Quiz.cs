/*
 * Data for one loaded quiz: its questions, its case-sensitivity, inversion and copy-source
 * settings, its tags and the folder it sits in.
 */
using System.Collections.Generic;

[System.Serializable]
public class Quiz
{
    public List<Question> questions { get; set; }

    public bool isCaseSensitive { get; set; }

    public bool isInverted { get; set; }

    public string copyFrom { get; set; }

    public Tag[] tags { get; set; }

    public Folder parentFolder { get; set; }
}
