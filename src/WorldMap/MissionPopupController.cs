namespace WorldMap
{
    public class MissionPopupController : NGUIPopupController
    {
        public override void Open()
        {
            base.Open();
            BasicOpen();
        }

        public override void Close()
        {
            base.Close();
            BasicClose();
        }
    }
}
