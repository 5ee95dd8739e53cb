/*
 * Stand-in for SendMessage of User32.dll (Windows itself), used under Mono on systems
 * other than Windows. ZalvaVik.exe.config maps User32.Dll to this library.
 *
 * The messages that ZenvatroRichTextBox sends about its text are answered from the
 * control that owns the handle, through Mono's embedding API exported by the mono
 * executable: Control.FromHandle(hWnd), then TextLength, GetLineFromCharIndex,
 * GetFirstCharIndexFromLine and GetCharIndexFromPosition on that control.
 * Messages that only change the display (redraw, scrolling, tab stops) do nothing.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>

#define EM_LINESCROLL          0xB6
#define EM_GETLINECOUNT        0xBA
#define EM_LINELENGTH          0xC1
#define EM_GETFIRSTVISIBLELINE 0xCE

typedef void MonoObject;
typedef void MonoClass;
typedef void MonoImage;
typedef void MonoMethod;

static MonoImage *(*image_loaded)(const char *name);
static MonoClass *(*class_from_name)(MonoImage *image, const char *name_space, const char *name);
static MonoMethod *(*method_from_name)(MonoClass *klass, const char *name, int param_count);
static MonoClass *(*object_class)(MonoObject *obj);
static MonoClass *(*class_parent)(MonoClass *klass);
static MonoObject *(*runtime_invoke)(MonoMethod *method, void *obj, void **params, MonoObject **exc);
static void *(*object_unbox)(MonoObject *obj);

static MonoClass *control_class;

static int bind_mono(void)
{
	if (control_class)
		return 1;
	image_loaded = dlsym(RTLD_DEFAULT, "mono_image_loaded");
	class_from_name = dlsym(RTLD_DEFAULT, "mono_class_from_name");
	method_from_name = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	object_class = dlsym(RTLD_DEFAULT, "mono_object_get_class");
	class_parent = dlsym(RTLD_DEFAULT, "mono_class_get_parent");
	runtime_invoke = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	object_unbox = dlsym(RTLD_DEFAULT, "mono_object_unbox");
	if (!image_loaded || !class_from_name || !method_from_name || !object_class || !class_parent || !runtime_invoke || !object_unbox)
		return 0;
	MonoImage *image = image_loaded("System.Windows.Forms");
	if (!image)
		return 0;
	control_class = class_from_name(image, "System.Windows.Forms", "Control");
	return control_class != NULL;
}

/* Calls the instance method name(args) of the control, as declared by its own class or
 * the nearest base class, and returns its int result, or -1. */
static int call_int(MonoObject *control, const char *name, int param_count, void **args)
{
	MonoObject *exc = NULL;
	MonoMethod *method = NULL;
	for (MonoClass *klass = object_class(control); klass && !method; klass = class_parent(klass))
		method = method_from_name(klass, name, param_count);
	if (!method)
		return -1;
	MonoObject *result = runtime_invoke(method, control, args, &exc);
	if (exc || !result)
		return -1;
	return *(int *)object_unbox(result);
}

static int line_from_char_index(MonoObject *control, int index)
{
	void *args[] = { &index };
	return call_int(control, "GetLineFromCharIndex", 1, args);
}

static int first_char_index_from_line(MonoObject *control, int line)
{
	void *args[] = { &line };
	return call_int(control, "GetFirstCharIndexFromLine", 1, args);
}

int SendMessage(void *hWnd, int msg, int wParam, void *lParam)
{
	(void)lParam;
	if (msg != EM_GETLINECOUNT && msg != EM_LINELENGTH && msg != EM_GETFIRSTVISIBLELINE)
		return msg == EM_LINESCROLL;
	if (!bind_mono())
		return 0;

	MonoObject *exc = NULL;
	void *args[] = { &hWnd };
	MonoMethod *from_handle = method_from_name(control_class, "FromHandle", 1);
	MonoObject *control = from_handle ? runtime_invoke(from_handle, NULL, args, &exc) : NULL;
	if (!control || exc)
		return 0;

	int length = call_int(control, "get_TextLength", 0, NULL);
	if (length < 0)
		return 0;

	switch (msg) {
	case EM_GETLINECOUNT:
		return line_from_char_index(control, length) + 1;
	case EM_LINELENGTH: {
		/* the length of the line holding the character index, without its line break */
		int index = wParam < 0 ? 0 : wParam > length ? length : wParam;
		int line = line_from_char_index(control, index);
		int start = first_char_index_from_line(control, line);
		int next = first_char_index_from_line(control, line + 1);
		if (start < 0)
			return 0;
		return (next > start ? next - 1 : length) - start;
	}
	case EM_GETFIRSTVISIBLELINE: {
		int point[2] = { 1, 1 };
		void *pargs[] = { point };
		int index = call_int(control, "GetCharIndexFromPosition", 1, pargs);
		return index < 0 ? 0 : line_from_char_index(control, index);
	}
	}
	return 0;
}
