using System;

namespace Belsavel.Summaries
{
    /// <summary>
    /// A summed value kept in two parts: the live count of the current board and the saved total
    /// of the other boards. OnValueChanged gets the change of the total each time either part moves.
    /// </summary>
    public class CalculatedSummaryProperty
    {
        public event Action<int> OnValueChanged = delegate { };

        private int _currentBoardValue;
        private int _otherBoardsValue;

        public int CurrentBoardValue
        {
            get { return _currentBoardValue; }
            set { SetValue(ref _currentBoardValue, value); }
        }

        public int OtherBoardsValue
        {
            get { return _otherBoardsValue; }
            set { SetValue(ref _otherBoardsValue, value); }
        }

        public int TotalValue
        {
            get { return _currentBoardValue + _otherBoardsValue; }
        }

        private void SetValue(ref int field, int value)
        {
            int delta = value - field;
            field = value;
            if (delta != 0)
            {
                OnValueChanged(delta);
            }
        }
    }
}
