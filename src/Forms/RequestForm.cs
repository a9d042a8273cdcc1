/*
 * Declares two parameterless delegate types, one public and one internal to this assembly.
 */
using ISevicesLib.Factories;
using Entities;
using Entities.Commons;
using ConfigSupport;
using CommonVariables;

namespace SupportLibrary.Forms
{
    public delegate void ShowRequestFormDelegate();

    internal delegate void NonParam();
}
