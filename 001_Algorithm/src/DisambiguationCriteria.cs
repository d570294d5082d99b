/*
 * Names the three ways senses can be compared when disambiguating.
 */
namespace Algorithm
{
    public enum DisambiguationCriteria
    {
        Hypernym,
        Topic,
        All
    }
}
