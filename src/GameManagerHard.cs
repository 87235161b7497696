/*
 * Runs the six-choice version of the quiz. Start fills a static pool from questions and shows a
 * random question, setting six option textures and a video clip. Each buttonN handler checks its
 * option against the question's fruit. A right pick scores 100, locks all six buttons and starts
 * TransitionToNextQuestion, which removes the question, waits, then shows the end panel or resets
 * the buttons and draws again. A wrong pick costs 10 and locks only that button. Sounds play by
 * name through the scene's AudioManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using System;

public class GameManagerHard : MonoBehaviour
{
    public Question[] questions;
    /// <summary>
    /// Static, so the remaining questions survive scene reloads and are shared by every instance of
    /// this class.
    /// </summary>
    private static List<Question> unansweredQuestions;
    private Question currentQuestion;
    private int score = 0;

    /// <summary>
    /// A button's image colour records its state: only buttons still tinted corNormal react to
    /// clicks, so a button already marked corCerto or corErrado cannot score twice.
    /// </summary>
    public Color corNormal;
    public Color corCerto;
    public Color corErrado;

    [SerializeField]
    private GameObject Jogo;
    [SerializeField]
    private GameObject Final;
    [SerializeField]
    private Text pont;
    [SerializeField]
    private Text pontFinal;
    [SerializeField]
    private float timeBetweenQuestions = 2f;
    /// <summary>
    /// op1 to op6 show option1 to option6 of the current question and match by number with b1 to b6
    /// and fruit1 to fruit6 in the button handlers.
    /// </summary>
    [SerializeField]
    private RawImage op1;
    [SerializeField]
    private RawImage op2;
    [SerializeField]
    private RawImage op3;
    [SerializeField]
    private RawImage op4;
    [SerializeField]
    private RawImage op5;
    [SerializeField]
    private RawImage op6;
    [SerializeField]
    private Button b1;
    [SerializeField]
    private Button b2;
    [SerializeField]
    private Button b3;
    [SerializeField]
    private Button b4;
    [SerializeField]
    private Button b5;
    [SerializeField]
    private Button b6;
    [SerializeField]
    private VideoPlayer vid;
    [SerializeField]
    private Button voltar;

    public void playVideo (){
        vid.Play();
    }
     public void pauseVideo (){
        vid.Pause();
    }

    void getCurrentQuestion () {
        // Range with ints excludes the upper bound, so with 4 questions left the index is 0 to 3.
        int randomQuestionIndex = UnityEngine.Random.Range(0, unansweredQuestions.Count);
        currentQuestion = unansweredQuestions[randomQuestionIndex];

        op1.texture = currentQuestion.option1;
        op2.texture = currentQuestion.option2;
        op3.texture = currentQuestion.option3;
        op4.texture = currentQuestion.option4;
        op5.texture = currentQuestion.option5;
        op6.texture = currentQuestion.option6;
        vid.clip = currentQuestion.video;

        // Re-enabled here because a right pick turns it off for the wait between questions.
        voltar.enabled = true;
    }

    IEnumerator TransitionToNextQuestion () {
        // Removed before the wait, so the count checked after it already leaves out the question
        // just answered; a pool of 1 reaches 0 and ends the round.
        unansweredQuestions.Remove(currentQuestion);

        // timeBetweenQuestions defaults to 2 seconds, but a value set in the Inspector replaces
        // that default.
        yield return new WaitForSeconds(timeBetweenQuestions);


        // Gameplay is stopped before End plays, then the game panel is swapped for the final one.
        if (unansweredQuestions.Count == 0){ 
            Jogo.SetActive(false);
            FindObjectOfType<AudioManager>().Stop("Gameplay");
            FindObjectOfType<AudioManager>().Play("End");
            Final.SetActive(true); 
            }else {
            //botões normais
            b1.image.color = corNormal;
            b1.enabled = true;
            b2.image.color = corNormal;
            b2.enabled = true;
            b3.image.color = corNormal;
            b3.enabled = true;
            b4.image.color = corNormal;
            b4.enabled = true;
            b5.image.color = corNormal;
            b5.enabled = true;
            b6.image.color = corNormal;
            b6.enabled = true;


            getCurrentQuestion();
        }
    }

     public void quit () {
        FindObjectOfType<AudioManager>().Play("Ida");
        Application.Quit();
    }

    public void returnMenu () {
        FindObjectOfType<AudioManager>().Play("Ida");
        SceneManager.LoadScene("Scenes/TitleScreen");
    }
    /// <summary>
    /// Checks b1 against the question's fruit. A match adds 100 and ends the question. A miss takes
    /// 10 and locks only b1, so the player can keep trying the other five.
    /// </summary>
    public void button1() {
         if (currentQuestion.fruit1 == currentQuestion.fruit && b1.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            // With six options, a player who misses five times before the right pick finishes the
            // question on 100 - 5 × 10 = 50.
            score = score + 100;

            //boteões desliga
            b1.enabled = false;
            // All six buttons are disabled on a right pick, not just b1, and stay that way until
            // TransitionToNextQuestion resets them.
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b5.enabled = false;
            b6.enabled = false;

            //pinta verde
            b1.image.color = corCerto;

            //muda nº de pontos
            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            // The return button stays off through the wait and comes back when the next question
            // loads.
            voltar.enabled = false;

            // Started only on a right pick; a wrong pick leaves the same question on screen.
            StartCoroutine(TransitionToNextQuestion()); 

        }else if (currentQuestion.fruit1 != currentQuestion.fruit && b1.image.color == corNormal) {
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b1.image.color = corErrado;

                // A wrong pick can push the score below zero; two misses on the first question
                // give -20.
                score = score - 10;

                pontFinal.text = score.ToString();
                pont.text = score.ToString();

                //boteões desliga
                b1.enabled = false;
        }
    }
    /// <summary>
    /// Same flow as button1, checked against fruit2 and b2.
    /// </summary>
    public void button2() {
         if (currentQuestion.fruit2 == currentQuestion.fruit && b2.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score = score + 100;

            //boteões desliga
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b5.enabled = false;
            b6.enabled = false;

            //pinta verde
            b2.image.color = corCerto;

            //muda nº de pontos
            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            voltar.enabled = false;

            StartCoroutine(TransitionToNextQuestion()); 

        } else if (currentQuestion.fruit2 != currentQuestion.fruit && b2.image.color == corNormal) {
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b2.image.color = corErrado;

            score = score - 10;

            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            //boteões desliga
            b2.enabled = false;
        }
    }
    /// <summary>
    /// Same flow, checked against fruit3; the colour test means a second click on b3 after it turns
    /// corErrado does nothing.
    /// </summary>
    public void button3() {
        if (currentQuestion.fruit3 == currentQuestion.fruit && b3.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score = score + 100;

            //boteões desliga
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b5.enabled = false;
            b6.enabled = false;

            //pinta verde
            b3.image.color = corCerto;

            //muda nº de pontos
            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            voltar.enabled = false;

            StartCoroutine(TransitionToNextQuestion()); 

        } else if (currentQuestion.fruit3 != currentQuestion.fruit && b3.image.color == corNormal) {
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b3.image.color = corErrado;

            score = score - 10;

            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            //boteões desliga
            b3.enabled = false;
        }
    }
    /// <summary>
    /// Same flow, against fruit4 and b4.
    /// </summary>
    public void button4() {
         if (currentQuestion.fruit4 == currentQuestion.fruit && b4.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score = score + 100;

            //boteões desliga
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b5.enabled = false;
            b6.enabled = false;

            //pinta verde
            b4.image.color = corCerto;

            //muda nº de pontos
            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            voltar.enabled = false;

            StartCoroutine(TransitionToNextQuestion()); 

        } else if (currentQuestion.fruit4 != currentQuestion.fruit && b4.image.color == corNormal) {
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b4.image.color = corErrado;

            score = score - 10;

            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            //boteões desliga
            b4.enabled = false;
        }
    }
    /// <summary>
    /// Same flow, against fruit5 and b5.
    /// </summary>
    public void button5() {
        if (currentQuestion.fruit5 == currentQuestion.fruit && b5.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score = score + 100;

            //boteões desliga
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b5.enabled = false;
            b6.enabled = false;

            //pinta verde
            b5.image.color = corCerto;

            //muda nº de pontos
            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            voltar.enabled = false;

            StartCoroutine(TransitionToNextQuestion()); 

        } else if (currentQuestion.fruit5 != currentQuestion.fruit && b5.image.color == corNormal) {
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b5.image.color = corErrado;

            score = score - 10;

            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            //boteões desliga
            b5.enabled = false;
        }
    }
    /// <summary>
    /// Same flow, against fruit6 and b6; the right branch paints only b6, so the other buttons keep
    /// their colours until the reset.
    /// </summary>
    public void button6() {
        if (currentQuestion.fruit6 == currentQuestion.fruit && b6.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score = score + 100;

            //boteões desliga
            b1.enabled = false;
            b2.enabled = false;
            b3.enabled = false;
            b4.enabled = false;
            b5.enabled = false;
            b6.enabled = false;

            //pinta verde
            b6.image.color = corCerto;

            //muda nº de pontos
            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            voltar.enabled = false;

            StartCoroutine(TransitionToNextQuestion()); 

        } else if (currentQuestion.fruit6 != currentQuestion.fruit && b6.image.color == corNormal) {
            Debug.Log("Falso");
            FindObjectOfType<AudioManager>().Play("WrongAnswer");
            b6.image.color = corErrado;

            score = score - 10;

            pontFinal.text = score.ToString();
            pont.text = score.ToString();

            //boteões desliga
            b6.enabled = false;
        }
    }

    void Start()
    {
        // Gameplay music starts before the pool check, so it plays on every scene load, whether
        // the pool is rebuilt or resumed.
        FindObjectOfType<AudioManager>().Play("Gameplay");
        // A pool left non-empty by an earlier visit is kept, so only a first run or a finished
        // round reloads every question.
        if(unansweredQuestions == null || unansweredQuestions.Count == 0) 
        {
            unansweredQuestions = new List<Question>(questions);
        }
        getCurrentQuestion();
    }
}
