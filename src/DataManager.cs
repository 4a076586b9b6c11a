using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads every quiz from StreamingAssets/Quizzes in Awake and then resolves copied and inverted
/// question lists.
/// </summary>
public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Splits fields within a line of the ini and questions files.
    /// </summary>
    private string objectDelimiter = ";";
    /// <summary>
    /// Splits the alternatives within one field, such as several answers.
    /// </summary>
    private string arrayItemDelimeter = "|";
    public Dictionary<string, Quiz> quizzes { get; private set; }

    public Dictionary<string, Folder> folders { get; private set; }

    void Awake()
    {
        quizzes = new Dictionary<string, Quiz>();
        folders = new  Dictionary<string, Folder>();
        GetData();

        //after creating quiz list, these following lines of code will check the quiz list. If a quiz has a copyFrom value, it will copy the 
        //questions of that quiz.
        foreach (var quiz in quizzes)
        {
            // A quiz that has no ini file has a null copyFrom, which also passes this check.
            if(quiz.Value.copyFrom != "")
            {
                foreach (var refQuiz in quizzes)
                {
                    // copyFrom is matched against the folder name that is used as the quiz key.
                    if(quiz.Value.copyFrom == refQuiz.Key)
                    {
                        if (quiz.Value.isInverted == true)
                        {
                            
                            // This appends the copied questions to the quiz's own list; the quiz
                            // must already have a non-null list.
                            quiz.Value.questions = AddQuestions(InvertQuiz(refQuiz.Value.questions), quiz.Value);
                        }
                        else
                        {
                            quiz.Value.questions = AddQuestions(refQuiz.Value.questions, quiz.Value);
                        }
                    }
                }
            }
            else
            {
                // A quiz that is inverted and not copied has its own questions replaced, not
                // appended to.
                if (quiz.Value.isInverted == true)
                {
                    // Reassigning a value's field while enumerating the dictionary is allowed,
                    // because no key is added or removed.
                    quiz.Value.questions = AddQuestions(InvertQuiz(quiz.Value.questions), quiz.Value, true);
                }
            }
        }
    }

    private void GetData()
    {
        // when all encompasing
        foreach (string directory in GetDirectories(Path.Combine(Application.streamingAssetsPath, "Quizzes")))
        {
            // check if it has folders
            CheckFolder(directory);
        }
    }

    private string[] GetDirectories(string path)
    {
        return Directory.GetDirectories(path);
    }

    /// <summary>
    /// A folder with files other than .meta becomes a quiz, and a folder with subfolders becomes a
    /// Folder; a folder can be both.
    /// </summary>
    private void CheckFolder(string folder)
    {
        string[] files = Directory.GetFiles(folder);
        // Unity .meta files are ignored, so a folder holding only them does not count as a quiz.
        // Quiz keys are bare folder names, so a second quiz folder with the same name is skipped.
        if (files.Where(name => !name.EndsWith(".meta")).Count() > 0 && !quizzes.ContainsKey(Path.GetFileName(folder)))
        {
            MakeQuiz(folder, files);
        }

        if(Directory.GetDirectories(folder).Length > 0)
        {
            // The last path segment is the folder's name, which is also its key.
            string folderName = folder.Split(Path.DirectorySeparatorChar)[folder.Split(Path.DirectorySeparatorChar).Length - 1];
            Folder newFolder = new Folder();
            newFolder.name = folderName;
            // The parent is linked only if it was registered first, and the recursion below
            // registers it before its children.
            if(folders.ContainsKey(folder.Split(Path.DirectorySeparatorChar)[folder.Split(Path.DirectorySeparatorChar).Length-2]))
            {
                newFolder.parentFolder = folders[folder.Split(Path.DirectorySeparatorChar)[folder.Split(Path.DirectorySeparatorChar).Length - 2]];
            }
            // Keys are bare folder names, so two folders with the same name in different branches
            // throw on Add.
            folders.Add(newFolder.name, newFolder);
            foreach (string subfolder in GetDirectories(folder))
            {
                CheckFolder(subfolder);
            }
        }
    }

    /// <summary>
    /// Reads the ini settings and the questions file of one folder into a Quiz keyed by the folder
    /// name.
    /// </summary>
    private void MakeQuiz(string folder, string[] files)
    {
        Quiz tempQuiz = new Quiz();
        //loop trough the files and find the correct file type.
        foreach (var file in files)
        {
            //first check the ini file.
            if (file.EndsWith(".ini"))
            {
                //Open the file to read from.
                using StreamReader sr = new StreamReader(file);
                //first convert the text of the ini file to an array. Then make an array to information out of it.
                string[] quizConfigArray = sr.ReadToEnd().Split('\n');
                // Each ini line is "label;value"; lines without a ';' leave a null entry here, which
                // is read as an empty value.
                string[] quizConfigInformation = new string[quizConfigArray.Length];

                for (int i = 0; i < quizConfigArray.Length; i++)
                {
                    if(quizConfigArray[i].Split(objectDelimiter).Length >= 2)
                    {
                        quizConfigInformation[i] = quizConfigArray[i].Split(objectDelimiter)[1];
                    }
                }
                //then put in the information
                tempQuiz.isCaseSensitive = System.Convert.ToBoolean(quizConfigInformation[0]);
                // This length is the line count of the file, so these checks only test whether the
                // file has that many lines.
                if (quizConfigInformation.Length > 1)
                {
                    tempQuiz.isInverted = System.Convert.ToBoolean(quizConfigInformation[1]);
                }
                if (quizConfigInformation.Length > 2)
                {
                    tempQuiz.copyFrom = (quizConfigInformation[2] ?? "").Trim();
                }
                if (quizConfigInformation.Length > 3)
                {
                    // Tag names within the value are split by '|'.
                    string[] tagStringList = (quizConfigInformation[3] ?? "").Split(arrayItemDelimeter);
                    tempQuiz.tags = new Tag[tagStringList.Length];
                    for (int i = 0; i < tagStringList.Length; i++)
                    {
                        if (tagStringList[i] != "")
                        {
                            tempQuiz.tags[i] = (Tag)System.Enum.Parse(typeof(Tag), tagStringList[i]);
                        }
                    }
                }
            }
            //then check the questions file.
            else if (file.EndsWith(".questions"))
            {
                List <Question> tempQuestions = AddQuestionsFromTextFile(file, folder);
                if (tempQuestions is not null)
                {
                    tempQuiz.questions = tempQuestions;
                }
            }
        }
        string[] pathParts = folder.Split(Path.DirectorySeparatorChar);
        // A quiz directly under Quizzes has no parent; any other quiz needs its parent Folder to
        // be registered already.
        if (pathParts[pathParts.Length-2] != "Quizzes")
        {
            tempQuiz.parentFolder = folders[pathParts[pathParts.Length-2]];
        }
        
        quizzes.Add(pathParts[pathParts.Length - 1], tempQuiz);
    }

    /// <summary>
    /// Returns new Question objects with the question and answer arrays swapped, sharing the same
    /// array instances.
    /// </summary>
    private List<Question> InvertQuiz(List<Question> quizQuestions)
    {
        List<Question> invertedQuestions = new List<Question>();
        for (int i = 0; i < quizQuestions.Count; i++)
        {
            Question question = new Question();
            question.answers = new string[quizQuestions[i].questionStrings.Length];
            question.questionStrings = new string[quizQuestions[i].answers.Length];
            question.questionStrings = quizQuestions[i].answers;
            question.answers = quizQuestions[i].questionStrings;
            invertedQuestions.Add(question);
        }
        return invertedQuestions;
    }

    /// <summary>
    /// Parses each non-blank line as "questions;answers;image;(x,y);margin" with '|' between
    /// alternatives, and returns null if the file is missing.
    /// </summary>
    private List<Question> AddQuestionsFromTextFile(string filepath, string folderPath)
    {
        if(File.Exists(filepath))
        {
            using StreamReader reader = new StreamReader(filepath);

            string[] lines = reader.ReadToEnd().Split('\n');
            //filter out empty lines / only lines with white space
            lines = lines.Where(line => !string.IsNullOrEmpty(line.Trim())).ToArray();

            List<Question> quizQuestions = new List<Question>();
            //question strings in question file must be seperated by "|" char.
            for (int i = 0; i < lines.Length; i++)
            {
                Question question = new Question();
                question.questionStrings = lines[i].Split(objectDelimiter)[0].Split(arrayItemDelimeter);
                //answers in question file must be seperated by "|" char.
                if (lines[i].Split(objectDelimiter).Length >= 2)
                {
                    string answerString = lines[i].Split(objectDelimiter)[1];

                    question.answers = new string[answerString.Split(arrayItemDelimeter).Length];
                    for (int j = 0; j < answerString.Split(arrayItemDelimeter).Length; j++)
                    {
                        question.answers[j] = answerString.Split(arrayItemDelimeter)[j].Trim();
                    }
                }
                // The third field names the question's image file in the quiz folder.
                if (lines[i].Split(objectDelimiter).Length >= 3 && lines[i].Split(objectDelimiter)[2].Trim() != "")
                {
                    Texture2D texture = new Texture2D(2, 2);
                    if (texture.LoadImage(File.ReadAllBytes(Path.Combine(folderPath, lines[i].Split(objectDelimiter)[2].Trim()))))
                    {
                        question.questionImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    }
                }
                // The location needs at least four fields.
                if (lines[i].Split(objectDelimiter).Length >= 4)
                {
                    question.answerLocation = StringToVector2(lines[i].Split(objectDelimiter)[3]);
                }
                if (lines[i].Split(objectDelimiter).Length >= 5)
                {
                    question.answerLocationMargin = float.Parse(lines[i].Split(objectDelimiter)[4], CultureInfo.InvariantCulture);
                }
                quizQuestions.Add(question);
            }

            reader.Close();
            return quizQuestions;
        }
        

        return null;
    }

    /// <summary>
    /// Accepts "(x,y)" or "x,y", for example "(10,20)" gives (10,20); any other shape logs an error
    /// and gives zero.
    /// </summary>
    Vector2 StringToVector2(string stringToConvert)
    {
        stringToConvert = stringToConvert.Replace("(", "").Replace(")", "");
        string[] vectorValues = stringToConvert.Split(',');
        if (vectorValues.Length == 2)
        {
            // Numbers are written with a period, whatever the device locale.
            float x = float.Parse(vectorValues[0], CultureInfo.InvariantCulture);
            float y = float.Parse(vectorValues[1], CultureInfo.InvariantCulture);
            return new Vector2(x, y);
        }
        else
        {
            Debug.LogError("Invalid Vector2 string format: " + stringToConvert);
            return Vector2.zero;
        }
    }

    /// <summary>
    /// With clearArray the given list replaces the quiz's questions; otherwise it is appended to
    /// quiz.questions, which is changed in place.
    /// </summary>
    public List<Question> AddQuestions(List<Question> questions, Quiz quiz, bool clearArray = false)
    {
        if (clearArray == true)
        {
            return questions;
        }
        List<Question> quizQuestions = quiz.questions;
        quizQuestions.AddRange(questions);
        return quizQuestions;
    }
}

/// <summary>
/// A node in the quiz folder tree, linked upward to its parent only.
/// </summary>
public class Folder
{
    public Folder parentFolder;

    public string name;
}
