/*
 * Property-only attribute that carries autocomplete settings: a Suggest flag that the constructor
 * turns on, plus a source table, column and result limit that stay null or 0 unless set.
 */
using System;

namespace OblaNo
{
    [AttributeUsage(AttributeTargets.Property)]
    sealed class SuggestAttribute : Attribute
    {
        private bool _suggest;
        private string _table;
        private string _column;
        private int _limit;

        public SuggestAttribute()
        {
            Suggest = true;
        }

        public bool Suggest { get { return _suggest; } set { _suggest = value; } }

        public string Table { get { return _table; } set { _table = value; } }

        public string Column { get { return _column; } set { _column = value; } }

        public int Limit { get { return _limit; } set { _limit = value; } }
    }
}
