/*
 * Data holder pairing an id with a version text, as public fields.
 */
using System;

namespace TaldeTec
{
    public class VersionDto
    {
        public int Id;
        public string Version;
    }
}
