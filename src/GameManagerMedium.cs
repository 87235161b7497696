/*
 * Runs the medium quiz round. Start fills a static pool from the questions array and shows a
 * random question, loading its four images and its video clip into the UI. Each button handler
 * compares its option name with the question's fruit. A wrong pick costs 10 points and locks that
 * button. A right pick adds 100 points, locks every answer button and the back button, and starts
 * a coroutine that drops the question, waits, then loads another question or swaps the game panel
 * for the end panel. Sounds go through an AudioManager that is looked up by type on each call.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Video;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerMedium : MonoBehaviour
{
    //List by which we store our questions
    public Question[] questions;
    /// <summary>
    /// This list is static, so the pool outlives a scene reload: leaving for the menu and coming
    /// back resumes with the unanswered questions, while score, an instance field, starts again at
    /// 0.
    /// </summary>
    private static List<Question> unansweredQuestions;
    private Question currentQuestion;
    private int score;
    //TimeBetweenQuestions
    [SerializeField]
    private float timeBetweenQuestions = 2f;


    //Colors
    public Color corNormal;
    public Color corCerto;
    public Color corErrado;

    //GameObjects
    [SerializeField]
    private GameObject Jogo;
    [SerializeField]
    private GameObject Final;


    //Text objects
    [SerializeField]
    private Text pont;
    [SerializeField]
    private Text pontFinal;

    //Image objects
    [SerializeField]
    private RawImage op1;
    [SerializeField]
    private RawImage op2;
    [SerializeField]
    private RawImage op3;
    [SerializeField]
    private RawImage op4;

    //Buttons
    [SerializeField]
    private Button b1;
    [SerializeField]
    private Button b2;
    [SerializeField]
    private Button b3;
    [SerializeField]
    private Button b4;


    //Video
    [SerializeField]
    private VideoPlayer vid;

    //Back button
    [SerializeField]
    private Button voltar;



    // Play the video of the current question
    public void playVideo()
    {
        vid.Play();
    }

    // Pause the video of the current question
    public void pauseVideo()
    {
        vid.Pause();
    }

    //Method to get a random question
    private void getCurrentQuestion()
    {
        // Integer Random.Range excludes its upper bound, so with 3 questions left the index is 0,
        // 1 or 2; the pool must hold at least one question when this runs.
        int questionIndex = Random.Range(0, unansweredQuestions.Count);
        currentQuestion = unansweredQuestions[questionIndex];

        //Set the questions images of our currentQuestion
        op1.texture = currentQuestion.option1;
        op2.texture = currentQuestion.option2;
        op3.texture = currentQuestion.option3;
        op4.texture = currentQuestion.option4;

        //Set the questions video of our currentQuestion
        vid.clip = currentQuestion.video;

        // This re-enables the back button, which a correct answer turned off for the wait.
        voltar.enabled = true;
    }

    //Transition to the next question where all buttons get the normal color again and a random question is taken from the unansweredQuestions list
    IEnumerator TransitionToNextQuestion()
    {
        // The question is removed before the wait, so the count checked afterwards already
        // excludes it; with 1 question left the count reaches 0 and the end panel shows.
        unansweredQuestions.Remove(currentQuestion);
        yield return new WaitForSeconds(timeBetweenQuestions);

        if(unansweredQuestions.Count == 0){
            Jogo.SetActive(false);
            FindObjectOfType<AudioManager>().Stop("Gameplay");
            FindObjectOfType<AudioManager>().Play("End");
            Final.SetActive(true);
        }else{
        // The buttons are reset to corNormal because each handler reacts only while its button's
        // color equals corNormal.
        b1.image.color = corNormal;
        b1.enabled = true;
        b2.image.color = corNormal;
        b2.enabled = true;
        b3.image.color = corNormal;
        b3.enabled = true;
        b4.image.color = corNormal;
        b4.enabled = true;
        getCurrentQuestion();
        }
    }

    //Quit Button
    public void quit()
    {
    FindObjectOfType<AudioManager>().Play("Ida");
    Application.Quit();
    }
    
    //Return to Menu Button
    public void returnMenu()
    {
    FindObjectOfType<AudioManager>().Play("Ida");
    SceneManager.LoadScene("Scenes/TitleScreen");
    }
    

//Button that corresponds to the option1
    public void button1()
    {
        // The color test stops a marked button from changing the score again. Start never resets
        // colors, so in the scene the buttons must begin with exactly corNormal for a first press
        // to count.
        if(currentQuestion.fruit1 == currentQuestion.fruit && b1.image.color == corNormal){
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score += 100;
            // All four buttons are locked so that no other pick can score while the coroutine
            // waits.
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b1.image.color = corCerto;
            // Both labels are written so the end panel already shows the final score when it
            // appears.
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            // The back button stays off until getCurrentQuestion turns it on, so the scene can't
            // be left during the transition.
            voltar.enabled = false;
            StartCoroutine(TransitionToNextQuestion());
        }else if(currentQuestion.fruit1 != currentQuestion.fruit && b1.image.color == corNormal){
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b1.image.color = corErrado;
            score -=10;
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            b1.enabled = false;
        }
    }

    //Button that corresponds to the option2
    public void button2()
    {
        // This follows the same logic as button1, checked against fruit2 and b2.
        if(currentQuestion.fruit2 == currentQuestion.fruit && b2.image.color == corNormal){
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score += 100;
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b2.image.color = corCerto;
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            voltar.enabled = false;
            StartCoroutine(TransitionToNextQuestion());
        }else if(currentQuestion.fruit2 != currentQuestion.fruit && b2.image.color == corNormal){
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b2.image.color = corErrado;
            score -=10;
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            b2.enabled = false;
        }
    }

    //Button that corresponds to the option3
    public void button3()
    {
        if(currentQuestion.fruit3 == currentQuestion.fruit && b3.image.color == corNormal){
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score += 100;
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b3.image.color = corCerto;
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            voltar.enabled = false;
            StartCoroutine(TransitionToNextQuestion());
        }else if(currentQuestion.fruit3 != currentQuestion.fruit && b3.image.color == corNormal){
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b3.image.color = corErrado;
            score -=10;
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            b3.enabled = false;
        }
    }

    //Button that corresponds to the option4
      public void button4()
    {
        if(currentQuestion.fruit4 == currentQuestion.fruit && b4.image.color == corNormal){
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score += 100;
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b4.image.color = corCerto;
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            voltar.enabled = false;
            StartCoroutine(TransitionToNextQuestion());
        }else if(currentQuestion.fruit4 != currentQuestion.fruit && b4.image.color == corNormal){
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b4.image.color = corErrado;
            score -=10;
            pontFinal.text = score.ToString();
            pont.text = score.ToString();
            b4.enabled = false;
        }
    }




    
    void Start()
    {
        FindObjectOfType<AudioManager>().Play("Gameplay");
        // The pool is refilled only when it is missing or used up, so a reload mid-game keeps the
        // remaining questions, and a finished round starts over with the full array.
        if(unansweredQuestions == null || unansweredQuestions.Count == 0){
            unansweredQuestions = questions.ToList<Question>();
        }
        getCurrentQuestion();
    }
}
