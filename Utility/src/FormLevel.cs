/*
 * Plain field holder pairing a form id with short settings, a command text and a flag.
 */
using System;
namespace Utility
{
    public class FormLevel
    {
        public int FormId;
        public short State;
        public short Level;
        public short Type;
        public string Command;
        public bool RelatedToPrevious;

        public FormLevel()
        {
        }
    }
}
