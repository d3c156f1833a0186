/*
 * Builds a cross-promo quest thumbnail URL by prefixing the file name with the shared thumbnail
 * path and appending the content CDN version as a query.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    public static class LegacyImageUtils
    {
        public static string CrossPromoQuestThumbnailImageUrlWithFileName(string fileName)
        {
            string cdnUrl = GameContextModel<AppConstants.ISharedConstants, AppConstants.SharedConstants>.Instance.CrossPromoQuestThumbnailImagePath;
            // An empty base path, or a name that already contains it, is returned as given.
            if (string.IsNullOrEmpty(cdnUrl) || fileName.Contains(cdnUrl))
            {
                return fileName;
            }
            
            string contentCdnVersion;
            if (GameContextModel<GameContextMessage, GameContextCdn>.Instance.HasData())
            {
                contentCdnVersion = GameContextModel<GameContextMessage, GameContextCdn>.Instance.ContentCdnVersion;
            }
            else
            {
                contentCdnVersion = "1";
            }
            // Example: "img/" and "q.png" with version "7" give "img/q.png?v=7&x=1"; without CDN
            // context data the version is "1".
            return String.Format("{0}{1}?v={2}&x=1", cdnUrl, fileName, contentCdnVersion);
        }
    }

}
