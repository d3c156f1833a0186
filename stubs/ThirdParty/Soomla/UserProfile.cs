// Stands in for the Soomla Profile SDK (Soomla.Profile): a user's profile on a social network.
using System.Text.Json.Nodes;

namespace Soomla.Profile
{
    public class UserProfile
    {
        public Provider Provider { get; set; }
        public string ProfileId { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public string AvatarLink { get; set; }
        public string TokenForBusiness { get; set; }
        // The profile as the network sent it.
        public string OriginalJSON { get; set; }

        public JSONObject toJSONObject()
        {
            return new JSONObject(new JsonObject
            {
                ["provider"] = Provider.ToString(),
                ["profileId"] = ProfileId,
                ["username"] = Username,
                ["firstName"] = FirstName,
                ["lastName"] = LastName,
                ["gender"] = Gender,
                ["avatarLink"] = AvatarLink,
                ["tokenForBusiness"] = TokenForBusiness,
            });
        }
    }
}
