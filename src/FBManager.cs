/*
 * Posts the saved user score, as the "score" field, to /me/scores through FB.API; the first
 * instance is kept in instan.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class FBManager : MonoBehaviour
{
    public static FBManager instan;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
    }

    public void SubmitScore()
    {
        Dictionary<string, string> scoreData = new Dictionary<string, string>();
        scoreData["score"] = GameState.GetUserScore().ToString();
        FB.API("/me/scores", HttpMethod.POST, null, scoreData);
    }
}
