/*
 * Attaches a product code and a GUID string to an assembly or class as metadata; the constructor
 * stores both once and the properties only read them.
 */
#region Imports

using System;

#endregion

namespace C1.Util.Licensing
{
    /// <summary>
    /// AllowMultiple lets one target carry several pairs, and Inherited = false keeps a derived
    /// class from reporting its base class's pairs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    class C1ProductInfoAttribute : Attribute
    {
        public C1ProductInfoAttribute(string productCode, string productGUID)
        {
            _productCode = productCode;
            _productGUID = productGUID;
        }

        string _productCode;
        public string ProductCode
        {
            get { return _productCode; }
        }
        string _productGUID;
        public string ProductGUID
        {
            get { return _productGUID; }
        }
    }
}
