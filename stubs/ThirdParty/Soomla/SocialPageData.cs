// Stands in for the Soomla Profile SDK (Soomla.Profile): one page of a contacts list.
using System.Collections.Generic;

namespace Soomla.Profile
{
    public class SocialPageData<T>
    {
        public List<T> PageData { get; set; }
    }
}
