/*
 * Plays a map question whose answer is a point on the question image, judged against a stored
 * location and margin.
 */
using System;
using System.IO;
using Xunit;

public class ImageTests
{
    [Fact]
    public void PointsOnTheQuestionImage()
    {
        using Play play = new Play("Map/Map.questions", "Where is Paris?;Paris;map.png;(100,50);20\n");
        // A PNG of 3 by 2 pixels.
        File.WriteAllBytes(Path.Combine(play.QuizzesPath, "Map", "map.png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg=="));
        // Restarted so that the game sees the image, which was written after the constructor ran.
        play.Restart();
        Assert.Equal("== InputQuizTypeView\nWhere is Paris?\nimage QuestionImage (0, 0) white 3x2\nimage Pointer (0, 0) white\n[Readjust]\n[Check]\n[Skip]\nScore: 0\nHighscore: 0\n[Back]\n",
            play.Open("Map", "InputQuizType", "PracticeLearningMode"));
        Assert.Contains("image Pointer (110, 60) white\n", play.Do("point 110 60"));
        // Holding Primary Action fixes the pointer, so pointing elsewhere afterwards leaves it at
        // (110, 60).
        Assert.Contains("image Pointer (110, 60) white\n", play.Do("hold \"Primary Action\" 1", "point 400 300"));
        // (110, 60) lies about 14.1 from (100, 50), inside the margin of 20.
        Assert.Contains("image AnswerPanel (0, 0) green\ncorrect\n", play.Do("click Check"));
        Assert.Contains("image Pointer (400, 300) white\n", play.Do("click Continue", "hold \"Primary Action\" 1", "point 300 200"));
        Assert.Contains("image Pointer (300, 200) white\n", play.Do("click Readjust"));
        string wrong = play.Do("hold \"Primary Action\" 1", "click Check");
        // (300, 200) lies 250 from (100, 50), past the margin, so the correct position is shown.
        Assert.Contains("image CorrectPosition (100, 50) white\n", wrong);
        Assert.Contains("wrong\n", wrong);
    }
}
