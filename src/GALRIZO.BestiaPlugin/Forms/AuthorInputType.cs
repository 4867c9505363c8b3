/*
 * Two input modes for authors. List is 0 and therefore the default.
 */
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Forms
{
    public enum AuthorInputType
    {
        List,
        Single
    }
}
