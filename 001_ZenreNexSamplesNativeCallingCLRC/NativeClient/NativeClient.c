/* Hosts the CLR through Mono's embedding API and calls ClrAssembly's ClrCalc and Person. */
#include <stdio.h>
#include <stdlib.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/mono-config.h>

#define NAMESPACE "ZenreNex.Samples.NativeCallingCLR.ClrAssembly"

/* Finds the method by its description in the image and invokes it; a managed exception ends the
 * program with exit code 1. */
static MonoObject *Invoke(MonoImage *image, const char *description, void *obj, void **args)
{
    MonoMethodDesc *desc = mono_method_desc_new(description, 1);
    MonoMethod *method = mono_method_desc_search_in_image(desc, image);
    MonoObject *exception = NULL;
    MonoObject *result;

    mono_method_desc_free(desc);
    result = mono_runtime_invoke(method, obj, args, &exception);
    if (exception != NULL)
    {
        /* mono_object_to_string on the exception can abort the runtime: print its class name. */
        fprintf(stderr, "%s: %s\n", description, mono_class_get_name(mono_object_get_class(exception)));
        exit(1);
    }
    return result;
}

int main(int argc, char *argv[])
{
    MonoDomain *domain;
    MonoAssembly *assembly;
    MonoImage *image;
    MonoObject *calc, *birthDate, *person;
    int a, b;
    void *args[2];
    char *birthDateStr;

    if (argc != 5)
    {
        fprintf(stderr, "usage: %s A B NAME BIRTHDATE\n", argv[0]);
        return 2;
    }
    /* Without the config, DateTime.Now inside Person.Age throws a TypeInitializationException. */
    mono_config_parse(NULL);
    domain = mono_jit_init("ClrAssembly.dll");
    assembly = mono_domain_assembly_open(domain, "ClrAssembly.dll");
    if (assembly == NULL)
    {
        fprintf(stderr, "cannot open ClrAssembly.dll\n");
        return 1;
    }
    image = mono_assembly_get_image(assembly);

    a = atoi(argv[1]);
    b = atoi(argv[2]);
    calc = mono_object_new(domain, mono_class_from_name(image, NAMESPACE, "ClrCalc"));
    mono_runtime_object_init(calc);
    args[0] = &a;
    args[1] = &b;
    printf("%d + %d = %d\n", a, b, *(int *)mono_object_unbox(Invoke(image, NAMESPACE ".ClrCalc:Add(int,int)", calc, args)));

    args[0] = mono_string_new(domain, argv[4]);
    birthDate = Invoke(mono_get_corlib(), "System.DateTime:Parse(string)", NULL, args);
    person = mono_object_new(domain, mono_class_from_name(image, NAMESPACE, "Person"));
    args[0] = mono_string_new(domain, argv[3]);
    args[1] = mono_object_unbox(birthDate);
    Invoke(image, NAMESPACE ".Person:.ctor(string,System.DateTime)", person, args);
    birthDateStr = mono_string_to_utf8((MonoString *)Invoke(image, NAMESPACE ".Person:get_BirthDateStr()", person, NULL));
    printf("%s: born %s, age %u\n", argv[3], birthDateStr,
           *(unsigned int *)mono_object_unbox(Invoke(image, NAMESPACE ".Person:get_Age()", person, NULL)));
    mono_free(birthDateStr);

    mono_jit_cleanup(domain);
    return 0;
}
