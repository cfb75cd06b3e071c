/*
 * Event whose ExploreId tells the quiz controller which explore data to load.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;

public class RefreshQuestionViewEvent
{
	public int ExploreId;
}
