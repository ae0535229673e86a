namespace BELDANOR.QUAVOLIA.References
{
    // The QUAVOLIA export (Classes/*.RefSave, IF_FUNCTIONLIST.Import2005, .Import2005BW, .Import2021AndLists) names its reference types in
    // this namespace; they are the project's reference types of BELDANOR.References. RefArticle and
    // RefWire stood here a second time in a shorter form (RefArticle.cs, Refwire.cs, kept out of
    // the build): the fuller copies in References/ serve both.
    public class RefArticle : BELDANOR.References.RefArticle { }
    public class RefWire : BELDANOR.References.RefWire { }
    public class RefComponent : BELDANOR.References.RefComponent { }
    public class RefDatapoint : BELDANOR.References.RefDatapoint { }
    public class RefInterface : BELDANOR.References.RefInterface { }
    public class RefPort : BELDANOR.References.RefPort { }
    public class RefDescription : BELDANOR.References.RefDescription { }
    public class Functionlist05Reference : BELDANOR.References.Functionlist05Reference { }
    public class Functionlist05BWReference : BELDANOR.References.Functionlist05BWReference { }
    public class Functionlist21Reference : BELDANOR.References.Functionlist21Reference { }
}
