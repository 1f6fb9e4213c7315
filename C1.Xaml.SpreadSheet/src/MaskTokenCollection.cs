/*
 * A plain list of mask tokens with no added behaviour.
 */
using System.Collections.Generic;

namespace C1.Xaml.SpreadSheet
{
    internal class MaskTokenCollection : List<MaskToken>
    {
        public MaskTokenCollection()
            : base()
        {
        }
    }
}
