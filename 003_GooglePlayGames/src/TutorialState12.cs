/*
 * Reuses TutorialState7's flow for quest 1000 without text or helpers, showing only an arrow
 * chosen by the current location.
 */
using UnityEngine;

public class TutorialState12 : TutorialState7 {
    
    protected override int GetQuestId() {
        return 1000;
    }
    
    protected override string GetText() {
        return null;
    }

    protected override bool NeedToShowHelpers() {
        return false;
    }

    public override void Show() {
        base.Show();
        
        // Any location other than these three gets no arrow.
        switch (UserData.CurrentLocationId) {
	        case ELocation.UNDERGROUND_EXIT:
		        HelperArrow.Show(EHelperArrowType.LocationExitButton);
		        break;
			case ELocation.BLACK_SMITH:
				HelperArrow.Show(EHelperArrowType.BlackSmith_3D);
				break;
			case ELocation.TAVERN:
				HelperArrow.Show(EHelperArrowType.Npc);
				break;
		}
    }
}
