// A row of [RESEARCH SPEEDUPS]: for an upgrade level, its research time (seconds) and what a speed-up costs.
public class mResearchSpeedup
{
	public int researchTime;
	public int dollars;
	public int instantCost;
}
