/*
 * Plays the example's scenes through Screen.Press and Engine.Advance, as the host does, and checks
 * the panels, colours, scores, sounds and video that the screens expose. Each test loads the title
 * or a level afresh, so the engine's objects start over. The managers' static lists of questions
 * left outlive a load, so tests that count questions call NewRun first. After a right answer the
 * next question waits until the test moves the clock on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game through the example's scenes, pressed as the player presses it.
public class GameTests
{
    static void Press(params string[] commands)
    {
        foreach (string command in commands)
        {
            // Fails on a command that names nothing on a showing panel; a press on a disabled
            // button still passes.
            Assert.True(Scenes.Current.Press(command), command);
        }
    }

    // A new run of the program: the managers' static lists of questions left start empty.
    static void NewRun()
    {
        foreach (Type manager in new[] { typeof(GameManager), typeof(GameManagerMedium), typeof(GameManagerHard) })
        {
            // Sets the private static field to null; a type without that field would throw here.
            manager.GetField("unansweredQuestions", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }

    static TitleScreen Title()
    {
        // Registering again only overwrites each builder by its name.
        Scenes.Register();
        SceneManager.LoadScene("Scenes/TitleScreen");
        return (TitleScreen)Scenes.Current;
    }

    static LevelScreen StartLevel(string level)
    {
        Title();
        // "play" opens the levels panel so that the level's command is there to press; the cast
        // fails if no level screen became current.
        Press("play", level);
        return (LevelScreen)Scenes.Current;
    }

    static int RightOption(LevelScreen screen)
    {
        // Gives the 1-based command of the option whose texture is named like the video's clip, or
        // 0 when none matches.
        return Array.FindIndex(screen.options, o => o.texture.name == screen.video.clip.name) + 1;
    }

    // Answers each question right until the final panel shows; gives the fruits asked.
    static List<string> PlayToEnd(LevelScreen screen)
    {
        List<string> asked = new List<string>();
        // The count of 10 bounds the loop even if the final panel does not show.
        while (screen.jogo.activeSelf && asked.Count < 10)
        {
            asked.Add(screen.video.clip.name);
            Press(RightOption(screen).ToString());
            // Two seconds takes the clock past the pause before the next question.
            Engine.Advance(2f);
        }
        return asked;
    }

    static bool Playing(Screen screen, string sound)
    {
        // Single throws unless exactly one sound has that name.
        return screen.audio.sounds.Single(s => s.name == sound).source.isPlaying;
    }

    [Fact]
    public void TitlePlaysItsMusicAndSwooshesBetweenPanels()
    {
        TitleScreen title = Title();
        Assert.Equal("TitleScreen", title.Sounds);

        Press("play");
        Assert.True(title.levels.activeSelf);
        Assert.False(title.main.activeSelf);
        Assert.True(Playing(title, "Ida"));
        Assert.False(Playing(title, "Volta"));

        // toggle flips the state to off, so the label reads Off.
        Press("back", "toggle");
        Assert.True(title.main.activeSelf);
        Assert.True(Playing(title, "Volta"));
        Assert.Equal("Off", title.toggleLabel.text);
    }

    [Theory]
    [InlineData("easy", "Scenes/Easy", 2)]
    [InlineData("medium", "Scenes/Medium", 4)]
    [InlineData("hard", "Scenes/Hard", 6)]
    public void LevelButtonLoadsItsSceneWithTheQuestionShowing(string level, string scene, int count)
    {
        LevelScreen screen = StartLevel(level);

        Assert.Equal(scene, screen.scene);
        Assert.Equal("Gameplay", screen.Sounds);
        Question[] questions = (Question[])screen.manager.GetType().GetField("questions").GetValue(screen.manager);
        // Matched by reference: exactly one question owns the clip on show.
        Question question = questions.Single(q => q.video == screen.video.clip);
        Assert.Equal(count, screen.options.Length);
        for (int i = 1; i <= count; i++)
        {
            Assert.Same(typeof(Question).GetField("option" + i).GetValue(question), screen.options[i - 1].texture);
        }
    }

    [Theory]
    [InlineData("easy", 3)]
    [InlineData("medium", 4)]
    [InlineData("hard", 6)]
    public void QuizPlayedToItsEnd(string level, int questions)
    {
        NewRun();
        LevelScreen screen = StartLevel(level);
        int score = 0;
        string previous = null;
        // For each question, every wrong option costs 10 and the right one adds 100: easy gives 3
        // × (100 − 10) = 270, hard gives 6 × (100 − 50) = 300.
        for (int q = 0; q < questions; q++)
        {
            Assert.NotEqual(previous, screen.video.clip.name);
            previous = screen.video.clip.name;
            Assert.All(screen.buttons, b => Assert.True(b.enabled && b.image.color == LevelScreen.normal));
            Assert.True(screen.back.enabled);
            int right = RightOption(screen);
            for (int i = 1; i <= screen.buttons.Length; i++)
            {
                if (i == right)
                {
                    continue;
                }
                Press(i.ToString());
                score -= 10;
                Assert.Equal(LevelScreen.wrong, screen.buttons[i - 1].image.color);
                Assert.False(screen.buttons[i - 1].enabled);
                Assert.Equal(score.ToString(), screen.pont.text);
                // Past the button, straight to the manager: its own colour check refuses a second press.
                screen.manager.GetType().GetMethod("button" + i).Invoke(screen.manager, null);
                Assert.Equal(score.ToString(), screen.pont.text);
            }
            Press(right.ToString());
            score += 100;
            Assert.Equal(LevelScreen.right, screen.buttons[right - 1].image.color);
            Assert.Equal(score.ToString(), screen.pont.text);
            // After a right answer every option and back are disabled until the next question.
            Assert.All(screen.buttons, b => Assert.False(b.enabled));
            Assert.False(screen.back.enabled);

            // After one second the question is unchanged; the next second brings the next
            // question, or the final panel after the last.
            Engine.Advance(1f);
            Assert.Equal(previous, screen.video.clip.name);
            Assert.True(screen.jogo.activeSelf);
            Engine.Advance(1f);
        }
        Assert.False(screen.jogo.activeSelf);
        Assert.True(screen.final.activeSelf);
        Assert.Equal(score.ToString(), screen.pontFinal.text);
        Assert.False(Playing(screen, "Gameplay"));
        Assert.True(Playing(screen, "End"));
    }

    [Fact]
    public void VideoPlaysAndPauses()
    {
        LevelScreen screen = StartLevel("medium");
        Press("play");
        Assert.True(screen.video.isPlaying);
        Press("pause");
        Assert.False(screen.video.isPlaying);
    }

    [Fact]
    public void BackToMenuKeepsTheQuestionsLeftUntilAGameEnds()
    {
        NewRun();
        LevelScreen screen = StartLevel("easy");
        string answered = screen.video.clip.name;
        Press(RightOption(screen).ToString());
        Engine.Advance(2f);
        Press("back");
        Assert.IsType<TitleScreen>(Scenes.Current);

        Press("play", "easy");
        screen = (LevelScreen)Scenes.Current;
        Press(RightOption(screen).ToString());
        // The screen is new, so its score starts at 0 and one right answer shows 100.
        Assert.Equal("100", screen.pont.text);
        Engine.Advance(2f);
        List<string> asked = PlayToEnd(screen);
        // Only the question not yet answered is asked, not the one answered before going back.
        Assert.Single(asked);
        Assert.DoesNotContain(answered, asked);

        Press("menu", "play", "easy");
        // Once a game has ended, a new game asks all three easy questions again.
        Assert.Equal(3, PlayToEnd((LevelScreen)Scenes.Current).Distinct().Count());
    }

    [Fact]
    public void QuitFromTitleAndFromFinalPanel()
    {
        int quits = 0;
        Action quit = () => quits++;
        // The event is static, so the handler is removed in finally, and it counts no quits in
        // later tests.
        Application.quitting += quit;
        try
        {
            Title();
            Press("quit");
            Assert.Equal(1, quits);
            NewRun();
            // Playing to the end leaves the final panel showing, where "quit" is a command.
            PlayToEnd(StartLevel("hard"));
            Press("quit");
            Assert.Equal(2, quits);
        }
        finally
        {
            Application.quitting -= quit;
        }
    }
}
