/*
 * Holds a word together with a flag saying whether it may be split; the flag defaults to true
 * unless the two-argument constructor sets it.
 */
namespace Thesis.Utility
{
    public sealed class WordInfo
    {
        public WordInfo()
        { }

        public WordInfo(string word)
        {
            this._word = word;
        }

        public WordInfo(string word, bool couldSplit)
            : this(word)
        {
            this._couldSplit = couldSplit;
        }

        private bool _couldSplit = true;

        public bool CouldSplit
        {
            get { return _couldSplit; }
            set { _couldSplit = value; }
        }
 

        private string _word;

        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }
    }
}
