/*
 * Turns a paged view model into query parameters as a string dictionary.
 */
using System.Collections.Generic;

namespace UniversalAutomation.ViewModels
{
    public interface IPagedViewModel
    {
        Dictionary<string, string> ToQueryParameters();
    }
}
