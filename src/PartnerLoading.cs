/// <summary>The loader of a partner's model; nothing loads one in these screens yet.</summary>
public class PartnerLoading
{
}
