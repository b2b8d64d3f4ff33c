/*
 * Declares conversion of a paged view model into string-keyed query parameters.
 */
using System.Collections.Generic;

namespace UniversalAutomation.ViewModels {
    public interface IPagedViewModel {
        Dictionary<string, string> ToQueryParameters();
    }
}
