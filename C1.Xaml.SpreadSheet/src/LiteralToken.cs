/*
 * Represents fixed mask text the user cannot change: the token always outputs its original symbol
 * and reports itself as literal.
 */
namespace C1.Xaml.SpreadSheet
{
    internal class LiteralToken : MaskToken
    {
        public LiteralToken(TokenizedMask ownerMask, string symbol) :
            base(ownerMask, symbol)
        {
        }

        public override bool IsLiteral
        {
            get
            {
                return true;
            }
        }

        public override string OutputSymbol
        {
            get
            {
                return OriginalSymbol;
            }
        }

        public override bool MatchSymbol(string symbol)
        {
            // An exact, case-sensitive comparison, so only the literal itself is accepted.
            return symbol == OutputSymbol;
        }
    }
}
