/*
 * Holds the state of a single run: id counter, score, current pattern and block index.
 * CleanSession zeroes these, but leaves the first-session and rate-us flags unchanged.
 */
using Cellar;
using UnityEngine;

namespace Homebrew
{
    [CreateAssetMenu(fileName = "DataGameSession", menuName = "Data/DataGameSession")]
    public class DataGameSession : DataGame
    {
        public int idCounter;
        
        public int score;
        public ViewBlockPattern curPattern;
        
        public int curBlock;

        public bool isFirstSession;
        public bool isRateUsAlreadyShown;

        public void CleanSession()
        {
            idCounter = 0;
            score = 0;
            curPattern = null;
            curBlock = 0;
        }

        
        public override void Dispose()
        {
            CleanSession();
        }
    }
} 
