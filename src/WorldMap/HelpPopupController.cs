namespace WorldMap
{
    public class HelpPopupController : NGUIPopupController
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
