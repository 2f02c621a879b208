using UnityEngine;
using UnityEngine.UI;

namespace renveNia
{
    /// <summary>
    /// The BattleGround scene's start: it starts the game flow, shows the current objective and
    /// runs the Fight button.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        [SerializeField]
        public GameFlowData _gameFlowData;
        [SerializeField]
        public Text objectiveText;

        void Start()
        {
            _gameFlowData.Start();
        }

        void Update()
        {
            objectiveText.text = _gameFlowData.GetObjectiveMessage();
        }

        /// <summary>
        /// Plays the current puzzle's turn from the first slot, then moves on, restarts or wins.
        /// </summary>
        public void Fight()
        {
            _gameFlowData.GetPuzzle()[_gameFlowData.GetCurrentIndex()].startTurn(0);
            _gameFlowData.CheckGame();
        }
    }
}
