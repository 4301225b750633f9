/*
 * A merge template: a named text whose fields are filled in for letters and stamps.
 */
using System;

namespace Entities.Reports
{
    public class MergeTemplate
    {
        public Guid UID { get; set; }
        public string Name { get; set; }
        public string Body { get; set; }
    }
}
