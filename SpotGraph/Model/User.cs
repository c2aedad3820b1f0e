/*
 * A plain holder for a user's display and given names, surname, id, principal name and mail.
 */
namespace SpotGraph.Model
{
    public class User
    {
        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string Id { get; set; }
        public string Surname { get; set; }
        public string UserPrincipalName { get; set; }
        public string Mail { get; set; }
    }
}
