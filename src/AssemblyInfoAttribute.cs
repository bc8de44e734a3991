/*
 * Custom attribute whose constructor takes a string and ignores it.
 */
using System;
namespace App
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(String str)
        {
        }
    }
}
