/*
 * Runs a two-choice quiz. Start fills a shared pool from questions and shows a random question,
 * setting two option textures and a video clip. button1 and button2 check the pick against the
 * question's fruit and tint the button. A right pick locks both buttons and starts
 * TransitionToNextQuestion, which removes the question, waits, then either shows the end panel or
 * resets the buttons and draws another question. Sounds are played by name through the scene's
 * AudioManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using System;

public class GameManager : MonoBehaviour
{
    public Question[] questions;
    /// <summary>
    /// Static, so the remaining pool outlives this component across scene loads. Start rebuilds it
    /// only when it is null or empty, so leaving mid-round and coming back resumes the same
    /// leftover questions.
    /// </summary>
    private static List<Question> unansweredQuestions;
    private Question currentQuestion;
    private int score = 0;

    /// <summary>
    /// The button image colour also records answer state: a button reacts only while it is tinted
    /// corNormal, so a pick already marked right or wrong can't change the score again.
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
    [SerializeField]
    private RawImage op1;
    [SerializeField]
    private RawImage op2;
    [SerializeField]
    private Button b1;
    [SerializeField]
    private Button b2;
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
        // Range with ints excludes the upper bound, so with 3 questions left the index is 0, 1 or
        // 2.
        int randomQuestionIndex = UnityEngine.Random.Range(0, unansweredQuestions.Count);
        currentQuestion = unansweredQuestions[randomQuestionIndex];

        op1.texture = currentQuestion.option1;
        op2.texture = currentQuestion.option2;
        vid.clip = currentQuestion.video;

        voltar.enabled = true;
    }

    IEnumerator TransitionToNextQuestion () {
        // Removed before the wait, so the count checked afterwards already leaves out the question
        // just answered; a pool of 1 drops to 0 and ends the game.
        unansweredQuestions.Remove(currentQuestion);

        yield return new WaitForSeconds(timeBetweenQuestions);
        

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

    public void button1() {
        if (currentQuestion.fruit1 == currentQuestion.fruit && b1.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            // A right pick adds 100 and a wrong one takes 10, so two wrong picks and then a right
            // one leave this question worth 80.
            score = score + 100;
            
            //boteões desliga
            b1.enabled = false;
            b2.enabled = false;

            //pinta verde
            b1.image.color = corCerto;

            //muda nº de pontos
            pontFinal.text = score.ToString();
            // Both labels get the score on every change, so the end panel already shows it when
            // Final is switched on.
            pont.text = score.ToString();

            // Turned back on by getCurrentQuestion when the next question is shown.
            voltar.enabled = false;

            StartCoroutine(TransitionToNextQuestion()); 

        	}else if (currentQuestion.fruit1 != currentQuestion.fruit && b1.image.color == corNormal) {
            	Debug.Log("Falso");
            	FindObjectOfType<AudioManager>().Play("WrongAnswer");
            	b1.image.color = corErrado;

	            // A wrong pick disables only this button, leaving the other option open for
	            // another try.
	            score = score - 10;

	            pontFinal.text = score.ToString();
	            pont.text = score.ToString();

	            //boteões desliga
            	b1.enabled = false;
 			}
    }
    public void button2() {
        if (currentQuestion.fruit2 == currentQuestion.fruit && b2.image.color == corNormal) {
            Debug.Log("Correto");
            FindObjectOfType<AudioManager>().Play("RightAnswer");
            score = score + 100;

            //boteões desliga
            b1.enabled = false;
            b2.enabled = false;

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

    void Start()
    {
       FindObjectOfType<AudioManager>().Play("Gameplay");
        if(unansweredQuestions == null || unansweredQuestions.Count == 0) 
        {
            unansweredQuestions = new List<Question>(questions);
        }
        getCurrentQuestion();
    }
}
