/*
 * A student's ID and name, with flags for English-language deficiency and special-education
 * status.
 */
using Newtonsoft.Json;
using System;

namespace Spread.Common.DataStore.Models
{
    public class Student
    {
        public Int32 ID { get; set; }
        public String Name { get; set; }
        public bool EnglishLanguageDeficient { get; set; }
        public bool SpecialEdStudent { get; set; }
    }
}
