namespace CylaLia.BaseLayer.DI
{
    //Defines project type in stage deployment allocation.
    public enum StageDepTypeEnum
    {
        //Set up the layout for the activity of a project.
        sdt_Project,
        //Set up the layout for the activity of a subproject.
        sdt_Subproject,
    }
}
