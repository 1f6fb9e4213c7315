/*
 * Holds one editable placeholder of a mask and the text entered into it, keeping a committed value
 * and a proposed value. While IsEdit is true, reads and writes use the proposed value. Ending the
 * edit copies the proposed value into the committed value, and cancelling discards it. Input is
 * checked by a delegate that the owner mask supplies for this symbol.
 */
using System;

namespace C1.Xaml.SpreadSheet
{
    internal class PromptToken : MaskToken
    {
        private string _value;
        private bool? _isUppercase;
        private Func<string, bool> _matchDelegate;
        private string _proposedValue;

        public PromptToken(TokenizedMask ownerMask, string symbol, bool? isUppercase) :
            base(ownerMask, symbol)
        {
            this._isUppercase = isUppercase;
            this._matchDelegate = ownerMask.GetMatchPromptDelegate(symbol);
        }

        public override bool IsLiteral { get { return false; } }

        public bool? IsUppercase { get { return _isUppercase; } }

        public string Value
        {
            get
            {
                var prop = IsEdit ? _proposedValue : _value;
                // Unset or empty slots display the owner mask's prompt presenter instead of an
                // empty string.
                return string.IsNullOrEmpty(prop) ? OwnerMask.PromptPresenter : prop;
            }
            set
            {
                // A reset symbol clears the slot. Otherwise case is forced only when IsUppercase
                // has a value, so "a" becomes "A" when it is true.
                var val = OwnerMask.IsResetSymbol(value) ? null : value;
                var isUppercase = IsUppercase;
                if (val != null && isUppercase != null)
                    val = isUppercase.Value ? val.ToUpper() : val.ToLower();
                if (IsEdit)
                    _proposedValue = val;
                else
                    _value = val;
            }
        }

        public override string OutputSymbol
        {
            get
            {
                return Value;
            }
        }

        public bool IsEmpty
        {
            get
            {
                var val = IsEdit ? _proposedValue : _value;
                return string.IsNullOrEmpty(val);
            }
        }

        protected Func<string, bool> MatchDelegate
        {
            get
            {
                return _matchDelegate;
            }
        }

        protected string ProposedValue
        {
            get
            {
                return _proposedValue;
            }
        }

        public void ClearValue()
        {
            Value = null;
        }

        public override bool MatchSymbol(string symbol)
        {
            // A reset symbol is accepted by every prompt so the slot can be cleared.
            return OwnerMask.IsResetSymbol(symbol) || MatchDelegate(symbol);
        }

        protected override void BeginEditInternal()
        {
            base.BeginEditInternal();
            // Starts the proposal from the committed value so edits build on it.
            this._proposedValue = _value;
        }

        protected override void EndEditInternal()
        {
            base.EndEditInternal();
            this._value = _proposedValue;
        }

        protected override void CancelEditInternal()
        {
            base.CancelEditInternal();
            // The committed value is left untouched.
            this._proposedValue = null;
        }
    }
}
